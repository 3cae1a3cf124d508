/*
 * A plain data pair of an extension name and an integer index, with no behaviour.
 */
using System.Windows.Forms;

namespace RawRecoveryWizard
{
    public struct Build_Results_TreeView
    {
        public string extension_name;
        public int index;
    }
}
