/*
 * Drives a file-system scan of a volume and hands the results to a browser form. The constructor
 * reads the image header and passes its sector count to DiskImage. Run then chains ScanFileSystem,
 * BuildFileList, CheckAllocation and RunProgress, which finish the scanner, start the export
 * tracker, close the wait dialog and run a progress tracker over the file list. The browser is
 * switched to ScanDone at the end in every case.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace Carving
{
	internal class NormalFilesScanner
	{
		public NormalFilesScanner(App.Recovery.ScanBase scanBase, ref Scanning.FileList files, string volume, string path, App.Imaging.frmBrowser browserForm, bool skip, ref Scanning.frmPleaseWait waitForm)
		{
			this.pleaseWait = waitForm;
			this.scanner = scanBase;
			this.fileList = files;
			this.exportTracker = new Layout.ProgressTracker(this.scanner, this.fileList, volume);
			this.imageHeader = FileModes.DiskImage.GetHeader(volume, path);
			FileModes.DiskImage.SetScanSectorCount(this.imageHeader.sectorCount);
			this.isScanning = false;
			// An empty volume name is stored as "NO NAME", but the header and sector count above
			// were read with the original empty string.
			if (volume == "")
			{
				volume = "NO NAME";
			}
			this.volumeName = volume;
			this.fileSystem = this.imageHeader.fileSystem;
			this.volumeLabel = this.imageHeader.label;
			this.imagePath = path;
			this.skipScan = skip;
			this.browser = browserForm;
		}

		public void Run()
		{
			try
			{
				// When skip is set nothing is scanned and isCompleted stays false, yet the browser
				// still moves to ScanDone.
				if (!this.skipScan)
				{
					this.ScanFileSystem();
					// Set only when the whole chain returns without throwing; an exception is
					// reported and leaves it false.
					this.isCompleted = true;
				}
			}
			catch (Exception ex)
			{
				App.Imaging2.ErrorReporter.ShowException(ex);
			}
			finally
			{
				this.browser.State = App.Imaging.frmBrowser.BrowserState.ScanDone;
			}
		}

		private void StartExport()
		{
			this.exportTracker.StartExport();
		}

		private void ScanFileSystem()
		{
			this.rawScanDone = false;
			this.scanner.ConfigureProgress(false, "");
			this.scanner.SetStage(App.Recovery.ScanBase.ScanStage.Idle);
			ResourceManager resourceManager = new ResourceManager("GallaLor.GUI.NormalFilesScannerResources.resxNormalFilesScann", typeof(NormalFilesScanner).Assembly);
			string advanceText = resourceManager.GetString("advanceText", this.browser.Culture);
			string rawFileText = resourceManager.GetString("rawFileText", this.browser.Culture);
			// The controls bound here are new instances, and this code adds none of them to a
			// form.
			this.scanner.BindControls(new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new TextBox(), new Label(), new ProgressBar());
			this.stage = NormalFilesScanner.ScanStage.Starting;
			try
			{
				// A failure in Finish is reported but does not stop the export, the closing of the
				// wait dialog or the file list step.
				this.scanner.Finish();
			}
			catch (Exception ex)
			{
				App.Imaging2.ErrorReporter.ShowException(ex);
			}
			this.StartExport();
			// The wait dialog closes after Finish and StartExport, before the file list is built.
			this.pleaseWait.Close();
			this.BuildFileList();
		}

		private void BuildFileList()
		{
			this.fileCount = this.fileList.Entries().Count;
			ResourceManager resourceManager = new ResourceManager("GallaLor.GUI.NormalFilesScannerResources.resxNormalFilesScann", typeof(NormalFilesScanner).Assembly);
			string scanDoneText = resourceManager.GetString("fileScanDoneText", this.browser.Culture);
			this.progressTracker = new Scanning.ProgressTracker(0, this.browser.FileSystemScanner, this.fileList.ToEntryList());
			this.step = NormalFilesScanner.ScanStep.Working;
			string fileScanText = resourceManager.GetString("fileSystemFileScanText", this.browser.Culture);
			string fileSystemDoneText = resourceManager.GetString("fileSystemScanDone", this.browser.Culture);
			this.step = NormalFilesScanner.ScanStep.Working;
			this.CheckAllocation();
		}

		private void CheckAllocation()
		{
			string allocationText = new ResourceManager("GallaLor.GUI.NormalFilesScannerResources.resxNormalFilesScann", typeof(NormalFilesScanner).Assembly).GetString("allocationText", this.browser.Culture);
			this.step = NormalFilesScanner.ScanStep.Working;
			this.RunProgress();
		}

		private void RunProgress()
		{
			this.progressTracker.Run();
			// Reached only after the progress tracker returns, so Finished marks that the whole
			// chain has run.
			this.stage = NormalFilesScanner.ScanStage.Finished;
		}

		private NormalFilesScanner.ScanStage stage = NormalFilesScanner.ScanStage.Starting;

		private NormalFilesScanner.ScanStep step = NormalFilesScanner.ScanStep.Pending;

		private bool cancelRequested = false;

		private bool isScanning = false;

		private bool rawScanDone = false;

		private bool isPaused = false;

		public bool isCompleted = false;

		private string volumeName;

		private string fileSystem;

		private string volumeLabel;

		private App.Imaging.frmBrowser browser;

		private string imagePath;

		private FileModes.DiskImage.ImageHeader imageHeader;

		private App.Recovery.ScanBase scanner;

		private Scanning.FileList fileList;

		private Layout.ProgressTracker exportTracker;

		private bool skipScan;

		public Scanning.ProgressTracker progressTracker;

		private int fileCount;

		private Scanning.frmPleaseWait pleaseWait;

		private enum ScanStep : byte
		{
			Pending,
			Working,
			Stalled,
			Completed
		}

		private enum ScanStage : byte
		{
			Starting,
			Finished,
			Failed,
			Cancelled
		}
	}
}
