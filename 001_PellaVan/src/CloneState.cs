/*
 * Keeps one static GUIValue, CProgress, as the shared state of a clone run: UI controls that
 * report progress, plus source and destination drive and partition data. NewState clears the
 * control references and gives the state, partition list and destination records fresh objects,
 * while the source drive and partition fields keep their values. The enums and
 * CompressFileInformation describe wizard steps, source kinds, choices and per-block image
 * records.
 */
using System.IO;
using Microsoft.Win32.SafeHandles;
using System.Collections;

using GeekInitiate;
using GeekLogRpt;
using System.Windows.Forms;

namespace PellaVan
{
    public class CloneState
    {

        /// <summary>
        /// GUIValue is a struct, so code that copies CProgress into a local changes only the copy;
        /// members must be set through CProgress itself, as NewState does.
        /// </summary>
        public static GUIValue CProgress;
        /// <summary>
        /// Call this before a new run. The controls nulled here must be set again before the next
        /// run can show anything on them.
        /// </summary>
        public static void NewState()
        {

            CProgress.LabelTextSourceSectorClone = null;
            CProgress.LabelTextSourceSectorLeft = null;
            CProgress.LabelTextSourceCurrentSector = null;
            CProgress.LabelTextSourceBadSector = null;
            CProgress.LabelTextDestinationSectorClone = null;
            CProgress.LabelTextDestinationSectorLeft = null;
            CProgress.LabelTextDestinationCurrentSector = null;
            CProgress.LabelTextDestinationBadSector = null;
            CProgress.LabelTextTimeTaken = null;
            CProgress.CloingProgress = null;
            CProgress.PanelCloneProgress = null;
            CProgress.LvShowCloneReprot = null;
            CProgress.State = new CloningProcessState();
            CProgress.CurrentDrivePartationInformation = new ArrayList();
            CProgress.DestinationDriveInfo  = new FullDriveInfo();
            CProgress.DestinationPartitionInformation = new PartitionInfo();

        }

    }

    public struct GUIValue
    {
        public Label LabelTextSourceSectorClone;
        public Label LabelTextSourceSectorLeft;
        public Label LabelTextSourceCurrentSector;
        public Label LabelTextSourceBadSector;
        public Label LabelTextDestinationSectorClone;
        public Label LabelTextDestinationSectorLeft;
        public Label LabelTextDestinationCurrentSector;
        public Label LabelTextDestinationBadSector;
        public Label LabelTextTimeTaken;
        public ProgressBar CloingProgress;
        public Panel PanelCloneProgress;
        public ListView LvShowCloneReprot;
        public ArrayList CurrentDrivePartationInformation;
        public FullDriveInfo SourceDriveInfo;
        public FullDriveInfo DestinationDriveInfo;
        public PartitionInfo SourcePartitionInformation;
        public PartitionInfo DestinationPartitionInformation;
        public CloningProcessState State;

    }


    //---------------------Enums
    public enum DeadDriveAction { WriteZeroOnDestination = 1, RetryReadAttemps = 2, DoNothing = 3 };
    public enum ClonningSteps { Welcome, SelectSource, SetCloneType, SelectDestination, SelectDestinationAsFile, Confirmation, RemoveDestPartition, CloningOption, PerformCloning, PostCloneInfo, SelectImageFile, EditSector,Setting, Step7_CloneCompleteInformaition };
    public enum EditSector { Sector, MB, GB };
    /// <summary>
    /// None is the last member, so it is not the default value; default(CurrentSourceType) is
    /// HardDrive.
    /// </summary>
    public enum CurrentSourceType { HardDrive, Partition, File,None };

    //---------------------Struct
    public struct CompressFileInformation
    {
        public long BufferSize;
        public long LocationInfile;
        public long NumberOfSector;
        public long SectorNumber;
        public bool IsCompress;
    }

}
