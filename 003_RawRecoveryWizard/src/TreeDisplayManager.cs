/*
 * Turns the results tree and RecoveryWizard.Scan_Results_List into what a list view shows: folder
 * rows, file rows, and a file count with a formatted total size. A node's text decides its level.
 * "Recovered Folders" is the root, five fixed category names are folders of extension nodes, and
 * any other text is an extension key into Scan_Results_List. File totals go through
 * Results_File_Info, which sums the sector ranges of each extension's files. Methods that look
 * files up need LoadResults to have filled Scan_Results_List first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RawRecoveryWizard
{
    public class TreeDisplayManager
    {
        public TreeDisplayManager() : base() { }
        /// <summary>
        /// The root lists each category as a folder and totals every extension beneath them. A
        /// category lists its extension nodes and totals them. Any other name is one extension
        /// whose files are listed directly, with the count taken from that list.
        /// </summary>
        public DisplayStruct GetFileSystemItemsforListView(TreeNode rootnode, string foldername)
        {
            List<FileSystemItem> nodeStruct = new List<FileSystemItem>();
            List<string> extList = new List<string>();
            // The level is chosen by exact, case-sensitive comparison with the node labels.
            if (foldername == "Recovered Folders")
            {
                for (int i = 0; i < rootnode.Nodes.Count; i++)
                {
                    // Folder rows set only extension and type; fileName and the sector and size
                    // fields keep their defaults.
                    FileSystemItem nodeObj = new FileSystemItem();
                    nodeObj.extension = rootnode.Nodes[i].Text;
                    nodeObj.type = "Folder";
                    nodeStruct.Add(nodeObj);
                    // Grandchildren of the root are extension nodes, so the total covers every
                    // extension in every category.
                    foreach (TreeNode extNode in rootnode.Nodes[i].Nodes) extList.Add(extNode.Text);
                }
                DisplayStruct outObj = new DisplayStruct();
                outObj.nodeStructObj = nodeStruct;
                outObj.filenSizeStructObj = Results_File_Info(extList);
                return outObj;
            }
            else if (foldername == "Adobe Types" || foldername == "Image Types" || foldername == "Microsoft Types" || foldername == "Multimedia Types" || foldername == "Other Types")
            {
                // Children of a category are the extension nodes themselves, so each one is both a
                // folder row and a key for the total.
                for (int i = 0; i < rootnode.Nodes.Count; i++)
                {
                    FileSystemItem nodeObj = new FileSystemItem();
                    nodeObj.extension = rootnode.Nodes[i].Text;
                    nodeObj.type = "Folder";
                    nodeStruct.Add(nodeObj);
                    extList.Add(nodeObj.extension);
                }
                DisplayStruct outObj = new DisplayStruct();
                outObj.nodeStructObj = nodeStruct;
                outObj.filenSizeStructObj = Results_File_Info(extList);
                return outObj;
            }
            else
            {
                string ctName = foldername + " ";
                long totalSize = 0;
                DisplayStruct outObj = new DisplayStruct();
                // foldername must be a key in Scan_Results_List. The private GetFileItems adds
                // that key to extList for the size total, and a missing key makes GetByIndex
                // throw.
                outObj.nodeStructObj = GetFileItems(ref extList, foldername);
                FilesnSizeStruct tempStruct = new FilesnSizeStruct();
                tempStruct.totalSize = Results_File_Info(extList).totalSize;
                // The size comes from Results_File_Info over the same extension, while the count
                // is simply the length of the returned list.
                tempStruct.totalFiles = outObj.nodeStructObj.Count;
                outObj.filenSizeStructObj = tempStruct;
                
                return outObj;
            }

        }
        /// <summary>
        /// Same three cases as GetFileSystemItemsforListView, but the case is chosen from the given
        /// node's own Text.
        /// </summary>
        public DisplayStruct GetFileSystemItemsforTreeNode(TreeNode node)
        {
            List<FileSystemItem> nodeStruct = new List<FileSystemItem>();
            string parentName = node.Text;
            List<string> extList = new List<string>();
            if (parentName == "Recovered Folders")
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    FileSystemItem nodeObj = new FileSystemItem();
                    nodeObj.extension = node.Nodes[i].Text;
                    nodeObj.type = "Folder";
                    nodeStruct.Add(nodeObj);
                    foreach (TreeNode extNode in node.Nodes[i].Nodes) extList.Add(extNode.Text);
                }
                DisplayStruct outObj = new DisplayStruct();
                outObj.nodeStructObj = nodeStruct;
                outObj.filenSizeStructObj = Results_File_Info(extList);
                return outObj;
            }
            else if (parentName == "Adobe Types" || parentName == "Image Types" || parentName == "Microsoft Types" || parentName == "Multimedia Types" || parentName == "Other Types")
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    FileSystemItem nodeObj = new FileSystemItem();
                    nodeObj.extension = node.Nodes[i].Text;
                    nodeObj.type = "Folder";
                    nodeStruct.Add(nodeObj);
                    extList.Add(nodeObj.extension);
                }
                DisplayStruct outObj = new DisplayStruct();
                outObj.nodeStructObj = nodeStruct;
                outObj.filenSizeStructObj = Results_File_Info(extList);
                return outObj;
            }
            else
            {
                // An unknown extension gives index -1, and GetByIndex then throws. The returned
                // list is the stored Item list itself, so changing it changes Scan_Results_List.
                int index = RecoveryWizard.Scan_Results_List.IndexOfKey(parentName);
                Item item = (Item)RecoveryWizard.Scan_Results_List.GetByIndex(index);
                extList.Add((string)RecoveryWizard.Scan_Results_List.GetKey(index));
                List<FileSystemItem> templist = item.list;
                DisplayStruct outObj = new DisplayStruct();
                outObj.nodeStructObj = templist;
                outObj.filenSizeStructObj = Results_File_Info(extList);
                return outObj;
            }
        }
        /// <summary>
        /// Recomputes totals for the checked extension nodes two levels below node.
        /// </summary>
        public FilesnSizeStruct AfterCheckFunction(TreeNode node)
        {
            return Results_File_Info(Results_Checked_Nodes(node));
        }

        /// <summary>
        /// Only grandchildren are read: a checked category node adds nothing on its own, and deeper
        /// nodes are not visited.
        /// </summary>
        public List<string> Results_Checked_Nodes(TreeNode rootnode)
        {
            List<string> ExtensionList = new List<string>();
            for (int i = 0; i < rootnode.Nodes.Count; i++)
            {
                TreeNode node = rootnode.Nodes[i];
                for (int j = 0; j < node.Nodes.Count; j++)
                {
                    TreeNode childNode = node.Nodes[j];
                    if (childNode.Checked)
                    {
                        ExtensionList.Add(childNode.Text);
                    }
                }
            }
            return ExtensionList;
        }
        /// <summary>
        /// Category labels are skipped, every other name is looked up with the public GetFileItems,
        /// and sector counts are summed before one multiply by 512. For example, files at sectors
        /// 10 to 18 and 20 to 23 give 9 + 4 = 13 sectors, which is 6656 bytes, shown as "6.5 KB".
        /// An empty list gives 0 files and "0 Bytes".
        /// </summary>
        public FilesnSizeStruct Results_File_Info(List<string> list)
        {
            double totalSize = 0.0;
            int totalFiles = 0;
            List<string> tempList = null;
            if (list.Count != 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // A name with no Scan_Results_List entry makes GetFileItems return null, so
                    // every non-category name is expected to be a key there.
                    if (list[i] != "Other Types" && list[i] != "Microsoft Types" && list[i] != "Image Types" && list[i] != "Other Types" && list[i] != "Adobe Types" && list[i] != "Multimedia Types")
                    {
                        List<FileSystemItem> fileItemList = GetFileItems(list[i]);
                        for (int j = 0; j < fileItemList.Count; j++)
                        {
                            var tempobj = fileItemList[j];
                            // Sizes here count the ending sector itself, as LoadResults does; for
                            // example sectors 100 to 108 count as 9 sectors, which becomes 4608
                            // bytes after the *512 below.
                            totalSize += (tempobj.ending_sector + 1 - tempobj.starting_sector);
                            totalFiles++;
                        }
                    }
                }
            }
            return new FilesnSizeStruct { totalFiles = totalFiles, totalSize = SizeConversion.GB_MB_KB_String(totalSize * 512) };
        }
        /// <summary>
        /// Like Results_Checked_Nodes, but each checked extension also keeps its parent folder's
        /// text as folder_name.
        /// </summary>
        public List<Checked_Nodes_List_For_Saving> Get_Checked_Nodes(TreeNode rootnode)
        {
            List<Checked_Nodes_List_For_Saving> ExtensionList = new List<Checked_Nodes_List_For_Saving>();
            for (int i = 0; i < rootnode.Nodes.Count; i++)  // Get the resesult file structure nodes
            {
                TreeNode node = rootnode.Nodes[i];
                for (int j = 0; j < node.Nodes.Count; j++)  // Get the child nodes containing the file extensions 
                {
                    TreeNode childNode = node.Nodes[j];
                    if (childNode.Checked)
                    {
                        Checked_Nodes_List_For_Saving checked_Info_Obj=new Checked_Nodes_List_For_Saving();
                        checked_Info_Obj.extension_name = childNode.Text;
                        checked_Info_Obj.folder_name = childNode.Parent.Text;
                        ExtensionList.Add(checked_Info_Obj);
                    }
                }
            }
            return ExtensionList;
        }
        /// <summary>
        /// Assumes foldername is a key, and appends that key to list as a side effect for the
        /// caller's size total.
        /// </summary>
        private List<FileSystemItem> GetFileItems(ref List<string> list, string foldername)
        {
            int index = RecoveryWizard.Scan_Results_List.IndexOfKey(foldername);
            Item item = (Item)RecoveryWizard.Scan_Results_List.GetByIndex(index);
            list.Add((string)RecoveryWizard.Scan_Results_List.GetKey(index));
            return item.list;
        }
        /// <summary>
        /// Returns null for a missing key instead of throwing; otherwise it returns the stored list
        /// itself.
        /// </summary>
        public List<FileSystemItem> GetFileItems(string foldername)
        {
            int index = RecoveryWizard.Scan_Results_List.IndexOfKey(foldername);
            if (index < 0)
            {
                return null;
            }
            else if (index >= 0)
            {
                Item item = (Item)RecoveryWizard.Scan_Results_List.GetByIndex(index);
                return item.list;
            }
            return null;
        }
    }
}
