using System.Collections;
using System.Windows.Forms;
using GeekInitiate;

namespace PellaVan
{
    /// <summary>
    /// Starts the wizards from the main window. Each one gets a new clone state (a wizard cannot be
    /// built without it) and the drives and partitions found now, and is shown modally over owner.
    /// The licence type is left as it is, so the wizard's licence check decides.
    /// </summary>
    public static class CloneWizards
    {
        public static void ShowDriveWizard(IWin32Window owner)
        {
            using (Form wizard = new Drive(NewJob()))
                wizard.ShowDialog(owner);
        }

        public static void ShowPartitionWizard(IWin32Window owner)
        {
            using (Form wizard = new Partition(NewJob()))
                wizard.ShowDialog(owner);
        }

        public static void ShowRestoreWizard(IWin32Window owner)
        {
            using (Form wizard = new File(NewJob()))
                wizard.ShowDialog(owner);
        }

        /// <summary>
        /// A new clone state and the drive and partition lists loaded afresh.
        /// </summary>
        private static Initiate NewJob()
        {
            CloneState.NewState();
            Initiate.AlHardDrives = new ArrayList();
            Initiate.PartitionList = new ArrayList();
            Initiate initiate = new Initiate();
            initiate.LoadDriveAndPartitionInformaiton();
            return initiate;
        }
    }
}
