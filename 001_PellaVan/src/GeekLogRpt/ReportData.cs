using System;
using GeekInitiate;

namespace GeekLogRpt
{
    /// <summary>
    /// What a clone report shows and keeps: the captions and figures of the progress page, the
    /// captions and values that identify source and destination, and the job's state for resume.
    /// </summary>
    [Serializable]
    public class ReportData
    {
        public CloningProcessState State = new CloningProcessState();

        public string label_SourceSectorRang;
        public string label_SourceSectorClone;
        public string label_SourceSectorLeft;
        public string label_SourceBadSector;
        public string label_DestinationSectorRang;
        public string label_DestinationSectorClone;
        public string label_DestinationSectorLeft;

        public string label_TextSourceSectorRang;
        public string label_TextSourceSectorClone;
        public string label_TextSourceSectorLeft;
        public string label_TextSourceBadSector;
        public string label_TextDestinationSectorRang;
        public string label_TextDestinationSectorClone;
        public string label_TextDestinationSectorLeft;

        public string label_DestinaitonDriveModel;
        public string label_DestinationDriveSerialNumber;
        public string label_DestinaitonDriveTitle;
        public string label_DestinationDriveSize;
        public string label_SouceDriveModel;
        public string label_SourceDriveSerialNumber;
        public string label_SourceDriveTitle;
        public string label_SourceDriveSize;

        public string Text_DestinationDriveSize;
        public string Text_DestinationDriveTitle;
        public string Text_DestinationDriveModel;
        public string Text_DestinationDriveSerialNumber;
        public string Text_SourceDriveSize;
        public string Text_SourceDriveTitle;
        public string Text_SourceDriveModel;
        public string Text_SourceSerialNumber;
    }
}
