/*
 * Holds one checked extension node's text with its parent folder's text; Get_Checked_Nodes builds
 * these.
 */
namespace RawRecoveryWizard
{
    public struct Checked_Nodes_List_For_Saving
    {
        public string extension_name;
        public string folder_name;
    }
}
