/*
 * Holds the state of one clone job in public fields and lets a saved state be loaded into an
 * existing instance. Clone overwrites this object field by field rather than returning a new one,
 * so any reference already held to it stays valid and sees the loaded values.
 */
using System;

namespace GeekInitiate
{
    /// <summary>
    /// The state of one clone job: what is copied, where the copy stands and the counters. The
    /// engine and the wizard change it in place, and reports keep a copy of it for resume.
    /// </summary>
    [Serializable]
    public class CloningProcessState
    {
        public CurrentCloningAction CCloningAction;
        public CurrentCloningType CCloningType;
        public CurrentCloningMode CCloningMode;
        public CloningCycle CCloneCycle;
        public CurrentSectorRange CSectorRange;
        public PowerOption CPowerOption;
        /// <summary>
        /// CloneType is a structure, so these two fields and their copies in Clone are independent
        /// values.
        /// </summary>
        public CloneType CNormalCloneType;
        public CloneType MainCloneType;
        /// <summary>
        /// CloneRange is a structure too, so each state owns its own Starting, Ending, Current and
        /// counters.
        /// </summary>
        public CloneRange Source;
        public CloneRange Destination;
        public int BSectorRAttemp;
        public int Index;
        public long CurrentSector;
        public long NumberOfSectorClone;
        public long NumberOfSectorNotClone;
        public long NumberOfSectorSkip;
        public long TempInex;
        public long TotalZeroFillArea;
        public bool IsCancelPress;
        public bool IsComplete;
        public bool IsCompress;
        public bool IsPowerOptionPress;
        public bool IsRegister;
        public string LogReportSaveLocation;
        public string SetCurrentProjectName;

        /// <summary>
        /// Copies every field of from into this state.
        /// </summary>
        public void Clone(CloningProcessState from)
        {
            // from must not be null, since this first read of it would throw. A field added to the
            // class carries over only if it is also copied here.
            CCloningAction = from.CCloningAction;
            CCloningType = from.CCloningType;
            CCloningMode = from.CCloningMode;
            CCloneCycle = from.CCloneCycle;
            CSectorRange = from.CSectorRange;
            CPowerOption = from.CPowerOption;
            CNormalCloneType = from.CNormalCloneType;
            MainCloneType = from.MainCloneType;
            // These assignments copy the whole range, so later changes in one state's ranges leave
            // the other's unchanged.
            Source = from.Source;
            Destination = from.Destination;
            BSectorRAttemp = from.BSectorRAttemp;
            Index = from.Index;
            CurrentSector = from.CurrentSector;
            NumberOfSectorClone = from.NumberOfSectorClone;
            NumberOfSectorNotClone = from.NumberOfSectorNotClone;
            NumberOfSectorSkip = from.NumberOfSectorSkip;
            TempInex = from.TempInex;
            TotalZeroFillArea = from.TotalZeroFillArea;
            IsCancelPress = from.IsCancelPress;
            IsComplete = from.IsComplete;
            IsCompress = from.IsCompress;
            IsPowerOptionPress = from.IsPowerOptionPress;
            IsRegister = from.IsRegister;
            // Strings are immutable, so sharing the reference here does not link the two states.
            LogReportSaveLocation = from.LogReportSaveLocation;
            SetCurrentProjectName = from.SetCurrentProjectName;
        }
    }
}
