/*
 * Drives one page of the cloning wizard: it fills the destination list, records the chosen target
 * in the shared CloneState.CProgress state, and shows source and destination details for the
 * current cloning action. A selection in lvDestination resolves a drive or partition and then
 * calls DisplaySelectedInfo. That method routes to the source and destination detail writers,
 * which set the Source and Destination Starting and Ending sector values. It then reads those
 * values back to set the bounds of the four numeric range boxes in sectors, MB or GB. The
 * compression radio buttons, report viewer and help icons work on the same shared state and
 * controls.
 */
using System;
using System.Drawing;
using System.Collections;
using GeekInitiate;
using GeekLogRpt;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace PellaVan
{
	public partial class ParentWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so every wizard instance and any other code reading it share one default value.
		/// </summary>
		public static CType CDefaultType = CType.Neverwipe;

		/// <summary>
		/// Handles the destination-start button, which does one of two jobs depending on its
		/// caption.
		/// </summary>
		public void btn_DStartDefault_Click(object sender, System.EventArgs e)
		{
			if (btn_DStartDefault.Text == "Default")
			{
				// Resets the destination start to its lowest allowed value and sets the end so the
				// destination covers the same number of units as the source. Example: source 100
				// to 1100 and a destination minimum of 63 give an end of 63 + 1000 = 1063.
				this.num_DestinatonStart.Value = this.num_DestinatonStart.Minimum;
				this.num_DestinationEnd.Value = num_DestinatonStart.Value + (this.num_SoruceEnd.Value - this.num_SourceStart.Value);
			}
			else
			{
				// Any caption other than "Default" leaves edit mode. It restores the start value
				// held in TempEditValue, locks the boxes and puts both captions back.
				GUiSettingForEdit(true);
				this.num_DestinatonStart.Value = this.TempEditValue;
				DisableAllEditControl();
				this.btn_DStartEdit.Text = "Edit";
				this.btn_DStartDefault.Text = "Default";
			}
			// Runs on both paths, so the value saved is always the one left in the control.
			SaveEditVal();
		}

		/// <summary>
		/// Locks all four range boxes. Code that unlocks them for editing has to re-enable them
		/// itself.
		/// </summary>
		public void DisableAllEditControl()
		{
			this.num_DestinatonStart.Enabled = false;
			this.num_SourceStart.Enabled = false;
			this.num_DestinationEnd.Enabled = false;
			this.num_SoruceEnd.Enabled = false;
		}

		public virtual  void bt_OpenImageFile_Click(object sender, System.EventArgs e)
		{
		}

		public void rb_Compress_CheckedChanged(object sender, System.EventArgs e)
		{
			// The handler also runs when this button is unchecked, so the guard lets only the
			// newly checked button write the flag.
			if (this.rb_Compress.Checked)
			{
				CloneState.CProgress.State.IsCompress = true;
				// Next stays disabled until an image file path has been entered, whichever
				// compression choice is made.
				btnNext.Enabled = (this.tb_SelectImageFileLocation.Text != "");
				try
				{
					// Only the two image actions show the compression choice, so only they refresh
					// the destination panel. Any error during that refresh is silently ignored.
					switch (CloneState.CProgress.State.CCloningAction)
					{
						case CurrentCloningAction.DriveToImage:
							DriveImageInfo();
							break;
						case CurrentCloningAction.PartitionToImage:
							PartitionImage();
							break;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Mirror of rb_Compress_CheckedChanged that clears the compression flag instead of setting
		/// it.
		/// </summary>
		private void rb_WithoutCompress_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.rb_WithoutCompress.Checked)
			{
				CloneState.CProgress.State.IsCompress = false;
				btnNext.Enabled = (this.tb_SelectImageFileLocation.Text != "");
				try
				{
					switch (CloneState.CProgress.State.CCloningAction)
					{
						case CurrentCloningAction.DriveToImage:
							DriveImageInfo();
							break;
						case CurrentCloningAction.PartitionToImage:
							PartitionImage();
							break;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Rebuilds the destination list with partitions that could receive the current source.
		/// </summary>
		protected void FillPartitionList()
		{
			this.lvDestination.Items.Clear();
			this.lvDestination.Columns[0].Text = "Name";
			this.lvDestination.Columns[0].Width = 130;
			this.lvDestination.Columns[1].Text = "Parent Drive";
			this.lvDestination.Columns[1].Width = 130;
			this.lvDestination.Columns[2].Text = "Start Sector";
			this.lvDestination.Columns[2].Width = 130;
			this.lvDestination.Columns[3].Text = "Size";
			this.lvDestination.Columns[3].Width = 130;
			
			foreach (PartitionInfo item in Initiate.PartitionList)
			{
				// && binds tighter than ||. A partition is listed when it holds at least as many
				// sectors as the source and either the source is a file or the partition has a
				// different name from the source.
				if (CurretnSouceType == CurrentSourceType.File && item.SectorInPartition >= CloneState.CProgress.SourcePartitionInformation.SectorInPartition || item.CureentPartitionName != CloneState.CProgress.SourcePartitionInformation.CureentPartitionName && item.SectorInPartition >= CloneState.CProgress.SourcePartitionInformation.SectorInPartition)
				{
					// Partitions whose first name character is reported as a system partition are
					// never offered as targets.
					if (IsSystemPartition(item.CureentPartitionName[0]))
					{
						continue;
					}
					ListViewItem listViewItem = this.lvDestination.Items.Add(item.CureentPartitionName, 1);
					// The tooltip stores "StartSector,ParentDrive,PartitionNumber".
					// lvDestination_SelectedIndexChanged splits and parses this string, so the
					// order and the commas must stay as they are.
					listViewItem.ToolTipText = item.StartSector + "," + item.ParentDrive + "," + item.PartitionNumber;
					listViewItem.SubItems.Add("Disk # " + item.ParentDrive);
					
					listViewItem.SubItems.Add(item.StartSector.ToString());
					// The size column is the sector count times 512 bytes, formatted by
					// Initiate.SetSizeOfPartation.
					listViewItem.SubItems.Add(Initiate.SetSizeOfPartation(item.SectorInPartition * 512.0));
				}
			}
			// The Initiate helper is created only after the items are added. It then gets one
			// group table per column and one group per hard drive.
			ObjInitiate = new Initiate(ref this.lvDestination);
			ObjInitiate.GroupTables = new Hashtable[lvDestination.Columns.Count];
			for (int i = 0; i < this.lvDestination.Columns.Count; i++)
			{
				ObjInitiate.GroupTables[i] = ObjInitiate.CreateGroupsTable(1);
			}
			for (int i = 0; i < Initiate.AlHardDrives.Count; i++)
			{
				ObjInitiate.SetGroups(1, ObjInitiate.GetParentDriveName(i));
			}
		}

		/// <summary>
		/// Takes the first selected row and records it as the destination, in the way the current
		/// cloning action needs.
		/// </summary>
		private void lvDestination_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection selectedItems = this.lvDestination.SelectedItems;
			if (selectedItems == null || selectedItems.Count == 0)
			{
				// When nothing is selected, Next is disabled so the wizard can't go on without a
				// target.
				this.btnNext.Enabled = false;
				return;
			}
			System.Collections.IEnumerator myEnumerator = selectedItems.GetEnumerator();
			myEnumerator.MoveNext();
			ListViewItem selectedItem = (ListViewItem)myEnumerator.Current;
			this.btnNext.ForeColor = Color.Black;

			if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.NormalCoping && LastCloingAction == CurrentCloningAction.DriveToImage)
			{
				for (int i = 0; i < Initiate.AlHardDrives.Count; i++)
				{
					FullDriveInfo f = (FullDriveInfo)Initiate.AlHardDrives[i];
					if (f.Model + " (" + f.SerialNumber + ")" == selectedItem.SubItems[1].Text + " (" + selectedItem.SubItems[2].Text + ")")
					{
						CloneState.CProgress.DestinationDriveInfo = f;
						break;
					}
				}
				DisplaySelectedInfo();
			}
			else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToPartition || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToPartition)
			{
				// Reads back the tooltip written in FillPartitionList. A malformed tooltip makes
				// the parse calls throw.
				string[] detail = selectedItem.ToolTipText.Split(',');
				long sectornumber = Int64.Parse(detail[0]);
				int parentDrive = Int32.Parse(detail[1]);
				int index = Int32.Parse(detail[2]);
				bool found = false;
				PartitionInfo pi = ObjInitiate.GetCurrentPartition(sectornumber, ref index, parentDrive, ref found);
				CloneState.CProgress.DestinationPartitionInformation = pi;
				// The destination range is the partition's start sector and its sector count, not
				// an absolute end sector.
				CloneState.CProgress.State.Destination.Starting = CloneState.CProgress.DestinationPartitionInformation.StartSector;
				CloneState.CProgress.State.Destination.Ending = CloneState.CProgress.DestinationPartitionInformation.SectorInPartition;
				DisplaySelectedInfo();
			}
			else if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToDrive && LastCloingAction == CurrentCloningAction.PartitionToImage)
			{
				// A drive matches only when model, serial and the drive index shown in the first
				// column all agree.
				for (int i = 0; i < Initiate.AlHardDrives.Count; i++)
				{
					FullDriveInfo f = (FullDriveInfo)Initiate.AlHardDrives[i];
					if (f.Model == selectedItem.SubItems[1].Text && f.SerialNumber == selectedItem.SubItems[2].Text && selectedItem.SubItems[0].Text.IndexOf(f.Index.ToString()) !=-1)
					{
						CloneState.CProgress.DestinationDriveInfo = f;
						// Drive targets start at sector 63. The end is the byte size divided by
						// 512, so a size of "512000" gives 1000.
						CloneState.CProgress.State.Destination.Starting = 63;
						CloneState.CProgress.State.Destination.Ending = Int64.Parse(CloneState.CProgress.DestinationDriveInfo.Size) / 512L;
						break;
					}
				}
				DisplaySelectedInfo();
			}
		}

		/// <summary>
		/// Replaces the static drive and partition lists with new empty ones before reloading, so
		/// new entries are not added to the old ones.
		/// </summary>
		private static void UpDateDriveInformaiton()
		{
			Initiate ini = new Initiate();
			Initiate.AlHardDrives = new System.Collections.ArrayList();
			Initiate.PartitionList = new System.Collections.ArrayList();
			ini.LoadDriveAndPartitionInformaiton();
		}

		/// <summary>
		/// Reloads all drive information on every call, then returns the first character of the
		/// name of each partition on the given drive, with trailing whitespace trimmed.
		/// </summary>
		public ArrayList GetPartitionOfDrive(int dirveNumber)
		{
			UpDateDriveInformaiton();
			ArrayList tempList = new ArrayList();
			for (int i = 0; i < Initiate.PartitionList.Count; i++)
			{
				PartitionInfo pi = (PartitionInfo)Initiate.PartitionList[i];
				if (pi.ParentDrive == dirveNumber)
				{
					tempList.Add(pi.CureentPartitionName.Substring(0, 1).TrimEnd(new char[0]));
				}
			}
			return tempList;
		}

		/// <summary>
		/// Marks a destination as chosen, refreshes both detail panels, then sets the bounds of the
		/// range boxes from the stored sector values.
		/// </summary>
		protected void DisplaySelectedInfo()
		{
			this.btnNext.Enabled = true;
			this.IsDestinationSelected = true;
			// Each branch writes the labels and sets State.Source and State.Destination, which the
			// code below reads back.
			switch (CloneState.CProgress.State.CCloningAction)
			{
				case CurrentCloningAction.NormalCoping:
				case CurrentCloningAction.DriveToDrive:
					SourceDrvieInfo();
					DestinationDriveInfo();
					break;
				case CurrentCloningAction.PartitionToPartition:
				case CurrentCloningAction.ImageToPartition:
					SorucePartitionInfo();
					DestinationPartitionInfo();
					break;
				case CurrentCloningAction.PartitionToDrive:
				case CurrentCloningAction.ImageToDrive:
					SorucePartitionInfo();
					DestinationDriveInfo();
					break;
				case CurrentCloningAction.DriveToImage:
					SourceDrvieInfo();
					DriveImageInfo();
					break;
				case CurrentCloningAction.PartitionToImage:
					SorucePartitionInfo();
					PartitionImage();
					break;
			}
			// Ending holds a sector count, so the fixed end is start plus count. Example: Starting
			// 63 and Ending 1000 give FixSStarting 63 and FixSEnding 1063.
			FixSStarting = CloneState.CProgress.State.Source.Starting;
			FixSEnding = CloneState.CProgress.State.Source.Starting + CloneState.CProgress.State.Source.Ending;

			FixDStarting = CloneState.CProgress.State.Destination.Starting;
			FixDEnding = CloneState.CProgress.State.Destination.Starting + CloneState.CProgress.State.Destination.Ending;

			// Sector mode uses the fixed values directly. With the example above, the source start
			// runs from 63 to 1062 and the source end from 64 to 1063.
			if (ES == EditSector.Sector)
			{
				try
				{
					this.rb_EditSector.Checked = true;
					ES = EditSector.Sector;

					// Drive targets let the destination start go down to 0. Other targets may not
					// start before the selected partition's start sector.
					if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToDrive)
						this.num_DestinatonStart.Minimum = 0;
					else
						this.num_DestinatonStart.Minimum = FixDStarting;

					this.num_SourceStart.Minimum = FixSStarting;
					
					this.num_SoruceEnd.Maximum = FixSEnding;
					this.num_DestinationEnd.Maximum = FixDEnding;

					this.num_SoruceEnd.Minimum = num_SourceStart.Minimum + 1;
					this.num_SourceStart.Maximum = num_SoruceEnd.Maximum - 1;
					// The destination start's upper limit depends on its current Value, so this
					// must run before the Value is reset below.
					this.num_DestinatonStart.Maximum = (num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum)) - 1;

					this.num_DestinatonStart.Value = this.num_DestinatonStart.Minimum;
					this.num_SourceStart.Value = num_SourceStart.Minimum;
					this.num_SoruceEnd.Value = num_SoruceEnd.Maximum;

					// Sets the destination end to the start plus the full source span, matching
					// the default button's rule. Any exception from an out-of-range value stops
					// the remaining steps, and the exception is ignored.
					this.num_DestinationEnd.Value = this.num_DestinatonStart.Value + (this.num_SoruceEnd.Maximum - this.num_SourceStart.Minimum);
				}
				catch
				{
				}
			}

			else if (ES == EditSector.MB)
			{

				try
				{
					this.rb_EditMB.Checked = true;
					ES = EditSector.MB;
					// Converts sectors to MB as sectors × 512 / 1,048,576, so 2048 sectors become
					// 1 MB. The product is computed in the field's own type before the cast to
					// decimal.
					this.num_DestinatonStart.Minimum = ((decimal)(FixDStarting * 512) / (1024 * 1024));
					this.num_SourceStart.Minimum = ((decimal)(FixSStarting * 512) / (1024 * 1024));
					this.num_SoruceEnd.Maximum =  ((decimal)(FixSEnding * 512) / (1024 * 1024));
					this.num_DestinationEnd.Maximum = ((decimal)(FixDEnding * 512) / (1024 * 1024));

					// The same minimum and maximum rules as sector mode apply, but the gap of 1 is
					// now 1 MB rather than 1 sector.
					this.num_SoruceEnd.Minimum = num_SourceStart.Minimum + 1;
					this.num_SourceStart.Maximum = num_SoruceEnd.Maximum - 1;
					this.num_DestinatonStart.Maximum = (num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum)) - 1;

					this.num_DestinatonStart.Value = this.num_DestinatonStart.Minimum;
					this.num_SourceStart.Value = num_SourceStart.Minimum;
					this.num_SoruceEnd.Value = num_SoruceEnd.Maximum;

					this.num_DestinationEnd.Value = this.num_DestinatonStart.Value + (this.num_SoruceEnd.Maximum - this.num_SourceStart.Minimum);
				}
				catch
				{
				}

			}

			else if (ES == EditSector.GB)
			{
				try
				{
					this.rb_EditGB.Checked = true;
					ES = EditSector.GB;
					// GB uses a divisor of 1,073,741,824, so 2,097,152 sectors become 1 GB.
					this.num_DestinatonStart.Minimum = ((decimal)(FixDStarting * 512) / (1024 * 1024 * 1024));
					this.num_SourceStart.Minimum = ((decimal)(FixSStarting * 512) / (1024 * 1024 * 1024));
					this.num_SoruceEnd.Maximum =  ((decimal)(FixSEnding * 512) / (1024 * 1024 * 1024));
					this.num_DestinationEnd.Maximum = ((decimal)(FixDEnding * 512) / (1024 * 1024 * 1024));

					this.num_SoruceEnd.Minimum = num_SourceStart.Minimum + 1;
					this.num_SourceStart.Maximum = num_SoruceEnd.Maximum - 1;
					this.num_DestinatonStart.Maximum = (num_DestinatonStart.Value + (num_SoruceEnd.Maximum - num_SourceStart.Minimum)) - 1;
					// Only GB mode also sets a floor of 1 for the destination end.
					this.num_DestinationEnd.Minimum = 1;


					
					this.num_DestinatonStart.Value = this.num_DestinatonStart.Minimum;
					this.num_SourceStart.Value = num_SourceStart.Minimum;
					this.num_SoruceEnd.Value = num_SoruceEnd.Maximum;

					this.num_DestinationEnd.Value = (this.num_DestinatonStart.Value + (this.num_SoruceEnd.Maximum - this.num_SourceStart.Minimum));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// For a partition-to-image job, fills the destination panel with image details and makes
		/// the destination describe the same partition as the source.
		/// </summary>
		private void PartitionImage()
		{
			this.label_DestinaitonDriveTitle.Text = "compression";
			this.label_DestinaitonDriveModel.Text = "Image Location";
			this.label_DestinationDriveSize.Text = "Partition Size";
			this.label_DestinationDriveSerialNumber.Text = "Image Name";
			this.Text_DestinationDriveSize.Text = Initiate.SetSizeOfPartation(CloneState.CProgress.SourcePartitionInformation.SectorInPartition * 512);
			this.Text_DestinationDriveTitle.Text = CloneState.CProgress.State.IsCompress ? "Yes" : "No";
			// The location and name shown come from the save dialog's current FileName, split into
			// its folder and file parts.
			this.Text_DestinationDriveModel.Text = Path.GetDirectoryName(this.Dlg_SaveImgFile.FileName);
			this.label_Step6_DestinationTxt.Text = this.Text_DestinationDriveSerialNumber.Text = label_DestinatinName.Text = Path.GetFileName(this.Dlg_SaveImgFile.FileName);
			// The image range is the source partition's sector count, starting at sector 63.
			CloneState.CProgress.State.Destination.Ending = CloneState.CProgress.SourcePartitionInformation.SectorInPartition;
			CloneState.CProgress.State.Destination.Starting = 63;
			CloneState.CProgress.DestinationPartitionInformation = CloneState.CProgress.SourcePartitionInformation;
			
		}

		/// <summary>
		/// Drive-to-image version of PartitionImage. The image size shown is the source drive's
		/// size string parsed as bytes.
		/// </summary>
		private void DriveImageInfo()
		{
			try
			{
				this.label_DestinaitonDriveTitle.Text = "compression";
				this.label_DestinaitonDriveModel.Text = "Image Location";
				this.label_DestinationDriveSize.Text = "Image Size";
				this.label_DestinationDriveSerialNumber.Text = "Image Name";
				this.Text_DestinationDriveSize.Text = Initiate.SetSizeOfPartation(Double.Parse(CloneState.CProgress.SourceDriveInfo.Size));
				this.Text_DestinationDriveTitle.Text = CloneState.CProgress.State.IsCompress ? "Yes" : "No";
				this.Text_DestinationDriveModel.Text = Path.GetDirectoryName(this.Dlg_SaveImgFile.FileName);
				this.label_Step6_DestinationTxt.Text = label_DestinatinName.Text = this.Text_DestinationDriveSerialNumber.Text = Path.GetFileName(this.Dlg_SaveImgFile.FileName);
				CloneState.CProgress.State.Destination.Starting = 63;
				// The sector count is whole-drive bytes divided by 512. A size string that can't
				// be parsed is only written to debug output.
				CloneState.CProgress.State.Destination.Ending = Int64.Parse(CloneState.CProgress.SourceDriveInfo.Size) / 512L;
			}
			catch(Exception exp)
			{
				Debug.Write(exp.Message);
			}
		}

		/// <summary>
		/// Shows the chosen destination partition and copies its start and sector count into
		/// State.Destination.
		/// </summary>
		private void DestinationPartitionInfo()
		{
			this.label_DestinaitonDriveModel.Text = "Parent Disk:";
			this.label_DestinaitonDriveTitle.Text = "Partition Title";
			this.label_DestinationDriveSize.Text = "Partition Size";
			this.label_DestinationDriveSerialNumber.Text = "Start Sector:";
			this.Text_DestinationDriveSize.Text = Initiate.SetSizeOfPartation(CloneState.CProgress.DestinationPartitionInformation.SectorInPartition*512.0);
			this.label_Step6_DestinationTxt.Text = label_DestinatinName.Text = this.Text_DestinationDriveTitle.Text = CloneState.CProgress.DestinationPartitionInformation.CureentPartitionName;
			this.Text_DestinationDriveModel.Text = "Disk # " + CloneState.CProgress.DestinationPartitionInformation.ParentDrive;
			this.Text_DestinationDriveSerialNumber.Text = CloneState.CProgress.DestinationPartitionInformation.StartSector.ToString();
			// The name label is extended to "Name (size)" after the chained assignment, so the
			// title and step-6 labels keep the bare name.
			label_DestinatinName.Text += " (";
			label_DestinatinName.Text += Text_DestinationDriveSize.Text;
			label_DestinatinName.Text += ")";	 
			CloneState.CProgress.State.Destination.Starting = CloneState.CProgress.DestinationPartitionInformation.StartSector;
			CloneState.CProgress.State.Destination.Ending = CloneState.CProgress.DestinationPartitionInformation.SectorInPartition;
		}
		/// <summary>
		/// Shows the source partition and sets the source range that DisplaySelectedInfo reads
		/// back.
		/// </summary>
		private void SorucePartitionInfo()
		{
			this.label_SourceDriveTitle.Text = "Partition Title";
			this.label_SourceDriveSize.Text = "Partition Size";
			this.label_SouceDriveModel.Text = "Parent Disk :";
			this.label_SourceDriveSerialNumber.Text = "Start Sector:";
			this.Text_SourceDriveSize.Text = Initiate.SetSizeOfPartation(CloneState.CProgress.SourcePartitionInformation.SectorInPartition * 512);
			this.label_Step6_SourceTxt.Text = label_SourceName.Text = this.Text_SourceDriveTitle.Text = CloneState.CProgress.SourcePartitionInformation.CureentPartitionName;
			label_SourceName.Text += " (";
			label_SourceName.Text += Text_SourceDriveSize.Text;
			label_SourceName.Text += ")";
			
			this.Text_SourceDriveModel.Text = "Disk# " + CloneState.CProgress.SourcePartitionInformation.ParentDrive;
			this.Text_SourceSerialNumber.Text = CloneState.CProgress.SourcePartitionInformation.StartSector.ToString();
			// When restoring from an image, the source starts at sector 63 instead of the
			// partition's own start sector.
			CloneState.CProgress.State.Source.Starting = CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToPartition ? 63 :  CloneState.CProgress.SourcePartitionInformation.StartSector;
			// Ending is the partition's sector count.
			CloneState.CProgress.State.Source.Ending = CloneState.CProgress.SourcePartitionInformation.SectorInPartition;

		}

		/// <summary>
		/// Shows the destination drive and sets the destination range from its byte size.
		/// </summary>
		private void DestinationDriveInfo()
		{
			this.label_DestinaitonDriveModel.Text = "Drive Model:";
			this.label_DestinationDriveSerialNumber.Text = "Serial Number:";
			this.Text_DestinationDriveSize.Text = Initiate.SetSizeOfPartation(Double.Parse(CloneState.CProgress.DestinationDriveInfo.Size));
			this.Text_DestinationDriveTitle.Text = "Disk# " + CloneState.CProgress.DestinationDriveInfo.Index;
			this.label_Step6_DestinationTxt.Text = label_DestinatinName.Text = this.Text_DestinationDriveModel.Text = CloneState.CProgress.DestinationDriveInfo.Model;
			label_DestinatinName.Text += " (";
			// The chained assignment also fills the serial number field, so the label becomes
			// "Model (Serial)".
			label_DestinatinName.Text += Text_DestinationDriveSerialNumber.Text = CloneState.CProgress.DestinationDriveInfo.SerialNumber;
			label_DestinatinName.Text += ")";
			// Both branches use the same sector count. Only drive targets of an image or partition
			// copy start at 63; others start at 0.
			if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.ImageToDrive || CloneState.CProgress.State.CCloningAction == CurrentCloningAction.PartitionToDrive)
			{
				CloneState.CProgress.State.Destination.Ending = Int64.Parse(CloneState.CProgress.DestinationDriveInfo.Size) / 512;
				CloneState.CProgress.State.Destination.Starting = 63;
			}
			else
			{
				CloneState.CProgress.State.Destination.Ending = Int64.Parse(CloneState.CProgress.DestinationDriveInfo.Size) / 512;
				CloneState.CProgress.State.Destination.Starting = 0;
			}
		}

		/// <summary>
		/// Shows the source drive and sets its range.
		/// </summary>
		private void SourceDrvieInfo()
		{
			this.label_SouceDriveModel.Text = "DriveModel :";
			this.label_SourceDriveSerialNumber.Text = "Serial Number:";
			this.Text_SourceDriveSize.Text = Initiate.SetSizeOfPartation(Double.Parse(CloneState.CProgress.SourceDriveInfo.Size));
			this.Text_SourceDriveTitle.Text = "Disk# " + CloneState.CProgress.SourceDriveInfo.Index;
			this.label_Step6_SourceTxt.Text = label_SourceName.Text = this.Text_SourceDriveModel.Text = CloneState.CProgress.SourceDriveInfo.Model;
			label_SourceName.Text += " (";
			label_SourceName.Text += Text_SourceSerialNumber.Text = CloneState.CProgress.SourceDriveInfo.SerialNumber;
			label_SourceName.Text += ")";
			// NormalCoping starts at sector 63 and takes its count from
			// PerformCloning.ObjImageFileStr.SourceTotalSector. Other actions start at 0 and use
			// the drive's byte size divided by 512.
			CloneState.CProgress.State.Source.Starting = CloneState.CProgress.State.CCloningAction == CurrentCloningAction.NormalCoping ? 63 : 0;
			if (CloneState.CProgress.State.CCloningAction == CurrentCloningAction.NormalCoping)
				CloneState.CProgress.State.Source.Ending = PerformCloning.ObjImageFileStr.SourceTotalSector;
			else
				CloneState.CProgress.State.Source.Ending =  Int64.Parse(CloneState.CProgress.SourceDriveInfo.Size)/512;
		}

		private void ParentWizard_Load(object sender, System.EventArgs e)
		{
			OpenDefaultReportPath();
		}

		/// <summary>
		/// Opens the report at the path in the text box in a modal viewer. The using block disposes
		/// the viewer once it closes, and any error is only written to debug output.
		/// </summary>
		private void button_ShowDetailReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (ZalrenixReport g = new ZalrenixReport())
				{
					g.OpenDocument(this.textBox_OpenSavedReportLocation.Text);
					g.ShowInTaskbar = false;
					g.ShowDialog(this);
				}
			}
			catch (Exception exp)
			{
				Debug.Write(exp.Message);
			}
		}

		private void btn_BrowseImageFileLocation_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A click that misses every item disables Next.
		/// </summary>
		private void lvDestination_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				ListViewItem clickedItem = this.lvDestination.GetItemAt(e.X, e.Y);
				if (clickedItem == null)
				{
					this.btnNext.Enabled = false;
				}
			}
			catch
			{
			}
		}

		private void pictureBox7_Click(object sender, System.EventArgs e)
		{
			// Help.chm is a relative path, so it is looked up from the process's current
			// directory.
			Help.ShowHelp(this, "Help.chm", "NormalCloningMode.htm");
		}

		private void pictureBox8_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "Help.chm", "AdvanceCloningMode.htm");
		}
	}
}
