/*
 * Reads only: nothing is stored here, so each property returns what PellaVan.CloneState.CProgress
 * holds at the moment of the read, and a replaced state or drive shows up at once.
 */
using System.Windows.Forms;
using GeekInitiate;

namespace CloneState
{
    /// <summary>
    /// The engine's view of the shared clone state: each member reads the same member of
    /// PellaVan.CloneState.CProgress, so code that imports this namespace can write CProgress.State.
    /// </summary>
    public static class CProgress
    {
        /// <summary>
        /// There is no setter. Code in namespace PellaVan, such as the Drive wizard when it sets
        /// SourceDriveInfo, writes to the PellaVan class directly.
        /// </summary>
        public static CloningProcessState State { get { return PellaVan.CloneState.CProgress.State; } }
        public static FullDriveInfo SourceDriveInfo { get { return PellaVan.CloneState.CProgress.SourceDriveInfo; } }
        public static FullDriveInfo DestinationDriveInfo { get { return PellaVan.CloneState.CProgress.DestinationDriveInfo; } }
        public static PartitionInfo SourcePartitionInformation { get { return PellaVan.CloneState.CProgress.SourcePartitionInformation; } }
        public static PartitionInfo DestinationPartitionInformation { get { return PellaVan.CloneState.CProgress.DestinationPartitionInformation; } }
        /// <summary>
        /// These labels can be passed to LabelDelegate.AssigneText from a worker thread, which
        /// invokes onto the label's own thread and skips a null label.
        /// </summary>
        public static Label LabelTextSourceSectorClone { get { return PellaVan.CloneState.CProgress.LabelTextSourceSectorClone; } }
        public static Label LabelTextSourceSectorLeft { get { return PellaVan.CloneState.CProgress.LabelTextSourceSectorLeft; } }
        public static Label LabelTextSourceCurrentSector { get { return PellaVan.CloneState.CProgress.LabelTextSourceCurrentSector; } }
        public static Label LabelTextSourceBadSector { get { return PellaVan.CloneState.CProgress.LabelTextSourceBadSector; } }
        public static Label LabelTextDestinationSectorClone { get { return PellaVan.CloneState.CProgress.LabelTextDestinationSectorClone; } }
        public static Label LabelTextDestinationSectorLeft { get { return PellaVan.CloneState.CProgress.LabelTextDestinationSectorLeft; } }
        public static Label LabelTextDestinationCurrentSector { get { return PellaVan.CloneState.CProgress.LabelTextDestinationCurrentSector; } }
        public static Label LabelTextDestinationBadSector { get { return PellaVan.CloneState.CProgress.LabelTextDestinationBadSector; } }
        public static Label LabelTextTimeTaken { get { return PellaVan.CloneState.CProgress.LabelTextTimeTaken; } }
        /// <summary>
        /// ProgerssBarDelegate can drive this bar with long sector numbers, dividing them by one
        /// scale so that the maximum fits an int.
        /// </summary>
        public static ProgressBar CloingProgress { get { return PellaVan.CloneState.CProgress.CloingProgress; } }
        /// <summary>
        /// ListViewDelegate.FillList inserts four-column rows at the top of this list, so the
        /// newest row shows first.
        /// </summary>
        public static ListView LvShowCloneReprot { get { return PellaVan.CloneState.CProgress.LvShowCloneReprot; } }
    }
}
