using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using CloneState;
using GeekDeleg;
using GeekInitiate;

namespace PellaVan
{
  /// <summary>
  /// One instance serves one run: the constructor opens the temporary lookup-table file and starts
  /// the refresh thread. Dispose(true) later aborts that thread and disposes both sector handles,
  /// so nothing is left to run on the same object afterwards.
  /// </summary>
  public class PerformCloning
  {
    /// <summary>
    /// Header of the image being written or read. Its fields are serialized to sector 0 of the
    /// image after every block. When restoring, LookupTableLocation and LookupTableSize say where
    /// the compressed lookup table lies, and ImageCloneMode gives the direction the image was
    /// written in.
    /// </summary>
    public static ImageFileStr ObjImageFileStr;

    /// <summary>
    /// Jump length in sectors handed to the first pass. Later passes recompute the jump so that it
    /// covers the rest of the area being cloned.
    /// </summary>
    private const int FirtCycleJumpSize = 2097152;
    /// <summary>
    /// Sorted source sector numbers loaded from "Bad Sector Info.txt". FindBSectorInfile treats any
    /// device read that covers one of them as a failed read without touching the disk. Image-file
    /// sources skip this check.
    /// </summary>
    private readonly ArrayList _customBadSector = new ArrayList();
    /// <summary>
    /// Bound to GetDriveData; GetDataFromSoruce runs it through BeginInvoke and EndInvoke.
    /// </summary>
    private readonly ReadDriveBuffer _objReadSource;
    private readonly GeekLogRpt.ZalrenixReport _report;

    /// <summary>
    /// A zero span that UpdateGuiValue subtracts from the elapsed time, so the time shown is simply
    /// now minus the start.
    /// </summary>
    private readonly TimeSpan _totalDelayTime = new TimeSpan(0, 0, 0, 0);
    private string _activeDestinationDrive = "";
    private string _activeSourceDrive = "";
    private bool _alreadyDisposed;
    private string _imagePath;
    private CloneType _applicationMainCloningType;
    private SectorReader _checkDisk;
    private CompressFileInformation _tempCompressFileInformation;
    /// <summary>
    /// Lookup-table entries keyed by source sector number, ascending. During a restore,
    /// _compressDataIndex selects the entry that GetuUncompressData reads next, so it must stay in
    /// step with the loop in RestorFileTask.
    /// </summary>
    private SortedList _compressImageInfo = new SortedList();
    
    private int _compressDataIndex;
    private DriveDeadReport _deadReport;
    /// <summary>
    /// Count of destination writes that failed and were not retried, shown in the destination
    /// bad-sector label.
    /// </summary>
    private long _destinationBadSector;
    private long _destinationMove;
    /// <summary>
    /// Set by IsDriveDead. While it is true, both bad-area probing loops skip their reads and only
    /// watch the stop flags, and CurrentBadSectorMove leaves the area untouched.
    /// </summary>
    private bool _driveDeadFound;
    private Thread _refreshThread;
    private bool _isAbrotPressInDestinationCloning;
    /// <summary>
    /// True while a failing block is being probed one sector at a time. BadSectorFoundWhileCloning
    /// records bad sectors only while this is set, and WriteFailTask shows the destination dialog
    /// only in that state; otherwise it reconnects silently.
    /// </summary>
    private bool _isBadArarCloinginProgress;
    /// <summary>
    /// Set by BadSectorFoundWhileCloning only when a sector was newly added to BadSectorInfo. The
    /// probing loops count only such sectors toward the jump threshold, so sectors found bad again
    /// in a later pass do not trigger new jumps.
    /// </summary>
    private bool _isConfrormBadSector;
    private bool _isDemoLimitOver;
    private bool _isDestinationDead;
    /// <summary>
    /// True: a skipped area is started from its own boundary. False: the resume paths continue the
    /// current area from CProgress.State.Source.Current and Destination.Current. Each area resets
    /// it to true once it has run.
    /// </summary>
    private bool _isJumpAreaCloneNormaly = true;

    /// <summary>
    /// While true, ShowLogReport prints the opposite direction label, because during the
    /// skipped-area phase the mode passed in is the reversed one.
    /// </summary>
    private bool _isJumpCloningStart;
    /// <summary>
    /// Set while BackwardCloningBadSectorAction runs and cleared after a good block. BackwardTask
    /// reads it to decide where probing of the next failing block starts.
    /// </summary>
    private bool _isLastCloneBadArea;
    private bool _isSaveReportFile;
    private bool _isWriteSucessfull = true;
    /// <summary>
    /// Sectors per read. It defaults to 512, is reduced for small skipped areas, and in bypass mode
    /// is set to NumberOfSectorSkip + NumberOfSectorNotClone. Every loop bound and step in the
    /// cloning methods uses it, so it must be set before a pass starts.
    /// </summary>
    private uint _numberOfSectorRead = 512;
    /// <summary>
    /// Counts refresh ticks. At 100 ms per tick, the report is saved roughly every 50 seconds, once
    /// the counter passes 500.
    /// </summary>
    private int _saveReportCounter;
    /// <summary>
    /// Checked after every copy in every loop. It is set by the "do nothing" choice in the
    /// dead-drive dialog and by Abort in the destination dialog. Once set, the loops unwind without
    /// marking anything complete.
    /// </summary>
    public bool StopAllCloningTaskNow;
    private SectorReader[] _destinationVolumes;
    private byte[] _tempImageInfo;
    private SectorReader _destinationVolume;
    /// <summary>
    /// Newly recorded bad sectors within the current probe window. It is reset every 100 probed
    /// sectors. Reaching badSectorJumpRange triggers a jump when jumps are enabled.
    /// </summary>
    private int _tempSectorCheck;
    /// <summary>
    /// Index into CloningInformation.JumpInfo of the area now being cloned.
    /// PerformBadSectorCloningOneGbSkipValue counts it down. SetShowDestinationMove counts it up
    /// when it inserts a new area at or below the current one, so the current area's index stays
    /// correct.
    /// </summary>
    private int _totaljumps;
    private SectorReader _writeDestination;
    /// <summary>
    /// Zero-filled buffer. It is reallocated to the block size before each zero-fill. In bypass
    /// mode it holds the sectors appended after each read.
    /// </summary>
    private byte[] _zeroArray;
    /// <summary>
    /// When true, IsDriveDead reports the source as dead at once, without reopening it.
    /// </summary>
    public bool IsCancelpress;

    /// <summary>
    /// Set by the zero-fill choice in the dead-drive dialog. Every loop then returns false, and the
    /// run methods call ZeroFillOnDestination to zero the destination areas not yet copied.
    /// </summary>
    public bool IsWriteZeroRequest;

    public DateTime StartTime = DateTime.Now;

    public SectorReader ReadSource;
    /// <summary>
    /// Result of the last read. Null means the read failed, and that choice decides between
    /// PerformNormalCloning and BadSectorFoundWhileCloning.
    /// </summary>
    public byte[] SourceBuffer;
    private TimeSpan _firstTimeSpan;
    private TimeSpan _secoundTimeSpan;
    /// <summary>
    /// Bypass-mode block buffer: the sectors actually read, followed by zeros for the skipped
    /// sectors.
    /// </summary>
    private byte[] _tempSourceBuffer;

    /// <summary>
    /// Temporary file collecting every lookup-table record written during an image run. On resume
    /// the constructor reopens the same path, and new records are appended at its end.
    /// </summary>
    private FileStream _lockupTableFile;
    private string _tempLockupTablePath;
    /// <summary>
    /// Running byte length of the lookup table. It is copied into ObjImageFileStr.LookupTableSize
    /// after each block; SaveFileData then replaces it with the compressed length.
    /// </summary>
    private long _lockuptablelsize;

    public bool IsWritingRequest;


    public long GetTotalNumberOfBadSector
    {
      get { return CProgress.State.NumberOfSectorNotClone; }
    }
    /// <summary>
    /// Reads CProgress.State, which must already hold the cloning action, report location and clone
    /// type, since they are read once here. Each risky step has its own try block, so a missing
    /// folder, a missing bad-sector file or a failed file open does not stop construction. A failed
    /// open leaves _lockupTableFile null, and image writing needs it later.
    /// </summary>
    public PerformCloning()
    {
      try
      {
        // The lookup-table file exists only when the destination is an image file; the other
        // actions never touch _lockupTableFile.
        if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile ||
            CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
        {
          if (!Directory.Exists(ParentWizard.MirrorImage.GetShortPathValue(Application.ExecutablePath) + "Compress"))
          {
            Directory.CreateDirectory(ParentWizard.MirrorImage.GetShortPathValue(Application.ExecutablePath) +
                                      "\\Compress");
          }

          // The table is named after the report file: a report called job1.xml gives
          // Compress\job1.dat beside the executable. A resume run with the same report therefore
          // finds the same table.
          _tempLockupTablePath = ParentWizard.MirrorImage.GetShortPathValue(Application.ExecutablePath) + "Compress\\" +
                                 Path.GetFileNameWithoutExtension(CProgress.State.LogReportSaveLocation) + ".dat";

          _lockupTableFile = new FileStream(_tempLockupTablePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        }
      }
      catch
      {
      }
      // Bound once here; each read then runs on a thread-pool thread while this object waits for
      // it.
      _objReadSource = GetDriveData;
      // The report object is shared with the main form; project name and report file are set
      // before any log entry is added.
      _report = ParentWizard.MirrorImage.TempRpt;
      _report.SetCurrentProjectName = CProgress.State.SetCurrentProjectName;
      _report.SetFileName = CProgress.State.LogReportSaveLocation;
      // The file holds comma-separated sector numbers. An entry that long.Parse rejects is skipped
      // on its own; a missing file only writes a debug message and leaves the list empty.
      try
      {
        string tempBadInfo =
          System.IO.File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "\\Bad Sector Info.txt");
        string[] tempBadInfoArray = tempBadInfo.Split(',');
        for (int loop = 0; loop < tempBadInfoArray.Length; loop++)
        {
          try
          {
            _customBadSector.Add(long.Parse(tempBadInfoArray[loop]));
          }
          catch
          {
          }
        }

        // Sorted so the list is in ascending order. FindBSectorInfile still scans every entry.
        _customBadSector.Sort();
      }
      catch (Exception exception)
      {
        Debug.Write(exception.Message);
      }
      // Gives the report its own copy of the starting state, so a report saved before any copying
      // already shows the configured ranges.
      GeekLogRpt.SaveStae.State.RptData.State.Clone(CProgress.State);

      try
      {
        // Starts as one zero sector. Each zero-fill path later reallocates it to the block size it
        // needs.
        _zeroArray = new byte[512];
        for (int index = 0; index < 512; index++)
        {
          _zeroArray[index] = 0;
        }
      }
      catch (Exception exception)
      {
        Debug.Write(exception.Message);
      }


      // Elapsed time is measured from day, hour, minute and second only. Example: a start at day
      // 3, 10:00:00 and a refresh at day 3, 10:05:30 shows 00:05:30.
      _firstTimeSpan = new TimeSpan(StartTime.Day, StartTime.Hour, StartTime.Minute, StartTime.Second);
      // A background thread, so it does not keep the process alive. Several loops restart it if
      // they find it aborted.
      _refreshThread = new Thread(UpdateGui) { IsBackground = true };
      _refreshThread.Start();

      // Kept so the final "complete" log line uses the mode the run started with, even though the
      // skipped-area phase reverses the global mode.
      _applicationMainCloningType = CProgress.State.CNormalCloneType;
    }

    /// <summary>
    /// Cancel forces a dead result so that callers stop probing. Otherwise ShowDeadDialog reopens
    /// the source to decide, and the result is cached in _driveDeadFound for the probing loops.
    /// </summary>
    private bool IsDriveDead()
    {
      if (IsCancelpress)
      {
        _driveDeadFound = true;
        return true;
      }
      _driveDeadFound = false;
      _driveDeadFound = ShowDeadDialog(_activeSourceDrive);

      return _driveDeadFound;
    }
    [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId",ExactSpelling = true)]
    private static extern int GetCurrentThreadId();

    /// <summary>
    /// Opens a fresh handle to the source: the path itself for image sources, "PhysicalDrive" plus
    /// the number otherwise. If the handle cannot be opened, a modal dialog asks what to do and the
    /// method returns true. If it opens twice in a row, the source counts as alive and the method
    /// returns false. Any exception also returns false.
    /// </summary>
    private bool ShowDeadDialog(string driveNumber)
    {
      bool isRepeat;

      try
      {
        isRepeat = false;
        do
        {
          
          if (CProgress.State.CCloningAction == CurrentCloningAction.FileToDrive ||
              CProgress.State.CCloningAction == CurrentCloningAction.FileToPartition ||
              CProgress.State.CCloningAction == CurrentCloningAction.FileToFile)
            _checkDisk = new SectorReader(driveNumber);
          else
            _checkDisk = new SectorReader("PhysicalDrive" + driveNumber);
          // HDevice of -1 means the open failed, which is the only sign of a dead source used
          // here.
          if (_checkDisk.HDevice == -1)
          {
            _deadReport = new DriveDeadReport();
            // Invoke runs the dialog on the UI thread and blocks this worker until the dialog
            // closes, so CurrentAction is ready when the switch reads it.
            ParentWizard.MirrorImage.Invoke(new ThreadStart( () => 
                                                               {
                                                                 _deadReport.ShowDialog(ParentWizard.MirrorImage);
                                                                 
                                                               }));
         
            switch (_deadReport.CurrentAction)
            {
              // Retry marks the drive dead and asks again recursively. When the recursive check
              // finds the drive reachable, that call has already reopened ReadSource, and this
              // level returns false so copying goes on.
              case DeadDriveAction.RetryReadAttemps:
                _driveDeadFound = true;
                Thread.Sleep(10);
                if (!ShowDeadDialog(driveNumber))
                {
                  _checkDisk.Dispose();
                  return false;
                }
                break;
              // Stops all loops. For image targets the lookup table is saved first, so the image
              // written so far stays readable.
              case DeadDriveAction.DoNothing:
                StopAllCloningTaskNow = true;
                if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile ||
                    CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
                {
                  SaveFileData();
                }
                break;
              // Only raises the flag; the callers perform the zero-fill after the loops unwind.
              case DeadDriveAction.WriteZeroOnDestination:
                IsWriteZeroRequest = true;
                break;
              default:
                break;
            }

            _checkDisk.Dispose();
           return true;
            
          }
          // The first successful open is followed by a second one after a 500 ms pause, which is
          // skipped while probing so sector-by-sector work is not slowed. Only two good opens end
          // the loop.
          if (isRepeat)
          {
            break;
          }
         
          isRepeat = true;
          _checkDisk.Dispose();
          if(!_isBadArarCloinginProgress) Thread.Sleep(500);
        } while (true);

        // Reached only when a retry found the drive again; ReadSource is replaced because the old
        // handle belonged to the lost device.
        if (_driveDeadFound) ReadSource.Dispose();
        if (_driveDeadFound) ReadSource = CProgress.State.CCloningAction == CurrentCloningAction.FileToDrive ||
                                          CProgress.State.CCloningAction == CurrentCloningAction.FileToPartition ||
                                          CProgress.State.CCloningAction == CurrentCloningAction.FileToFile
                                            ? new SectorReader(driveNumber) : new SectorReader("PhysicalDrive" + driveNumber);
        _checkDisk.Dispose();
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }

      return false;
    }
   

    /// <summary>
    /// Sums the sizes of skipped areas not yet complete. Example: areas of 100 and 2,000 sectors
    /// with the first complete give 2,000.
    /// </summary>
    private long TotalAreaSkiped()
    {
      long totalSector = 0;
      foreach (GetJumpInformation jumpArrea in CloningInformation.JumpInfo)
      {
        if (!jumpArrea.IsComplete) totalSector += jumpArrea.TotalNumberOfSectorClone;
      }
      return totalSector;
    }

    /// <summary>
    /// Clones every skipped area, last to first. On the first call after the first pass it switches
    /// the cycle to JumpInProgress and sets the counters. On a resume it looks for the highest
    /// incomplete area instead. It returns early on stop, zero-fill or trial limit, leaving
    /// CProgress.State.Index on the area to continue.
    /// </summary>
    private void PerformBadSectorCloningOneGbSkipValue()
    {
      if (CloningInformation.JumpInfo.Count > 0)
      {
        if (CProgress.State.CCloneCycle == CloningCycle.FirstCycleClone)
        {
          CProgress.State.CCloneCycle = CloningCycle.JumpInProgress;

          // Logged at the end of the source range because the first pass over the readable area
          // has just finished.
          ShowLogReport(CProgress.State.Source.Ending + CProgress.State.Source.Starting,
                        CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                        "Cloning of healthy area is Complete", CProgress.State.CNormalCloneType.CurrentMode);
          _isJumpCloningStart = true;
          _totaljumps = CloningInformation.JumpInfo.Count - 1;
          CProgress.State.Index = _totaljumps;
          // Sectors cloned so far equal the range minus what is still skipped minus known bad
          // sectors. Example: Ending 1,000,000, 4,096 skipped and 10 bad gives 995,894.
          CProgress.State.Source.SectorClone = CProgress.State.Source.Ending - TotalAreaSkiped() -
                                               CloningInformation.BadSectorInfo.Count;
          CProgress.State.Destination.SectorClone = CProgress.State.Source.Ending -
                                                    (TotalAreaSkiped() - CloningInformation.BadSectorInfo.Count);
        }
        else
        {
          // Walks down from the last area to the first one not yet complete. Areas after it are
          // done and need no visit.
          int tempCout = CloningInformation.JumpInfo.Count - 1;
          while (tempCout >= 0)
          {
            GetJumpInformation tempInfo = (GetJumpInformation) CloningInformation.JumpInfo[tempCout];
            if (!tempInfo.IsComplete)
            {
              _totaljumps = tempCout;
              break;
            }

            tempCout--;
          }

          _isJumpCloningStart = true;
        }


        // Skipped areas are cloned in the direction opposite to the first pass, so the global mode
        // is reversed here, before any area runs.
        switch (CProgress.State.CNormalCloneType.CurrentMode)
        {
          case CMode.Forward:
            CProgress.State.CNormalCloneType.CurrentMode = CMode.Backward;
            break;
          case CMode.Backward:
            CProgress.State.CNormalCloneType.CurrentMode = CMode.Forward;
            break;
        }

        // The counters are recomputed before each area, so the refresh thread shows progress that
        // includes areas finished in this phase.
        while (_totaljumps >= 0)
        {
          CProgress.State.Source.SectorClone = CProgress.State.Source.Ending - TotalAreaSkiped() -
                                               CloningInformation.BadSectorInfo.Count;
          CProgress.State.Destination.SectorClone = CProgress.State.Source.SectorClone;
          CProgress.State.Index = _totaljumps;
          // During this call SetShowDestinationMove may insert new areas and raise _totaljumps, so
          // the write-back below uses the updated index.
          GetJumpInformation tempJumpInfo = CurrentBadSectorMove(_totaljumps);
          if (StopAllCloningTaskNow)
            return;
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          {
            CProgress.State.Index = _totaljumps;
            return;
          }

          if (_isDemoLimitOver)
            return;
          _isJumpAreaCloneNormaly = true;
          // The returned record replaces the stored one, so its IsComplete flag is kept in the
          // list that resume and zero-fill read.
          CloningInformation.JumpInfo.RemoveAt(_totaljumps);
          CloningInformation.JumpInfo.Insert(_totaljumps, tempJumpInfo);
          _totaljumps--;
        }
      }
      _isJumpCloningStart = false;
    }
    
    /// <summary>
    /// Builds the reversed mode from the area's recorded mode for logging and as the global clone
    /// type, then clones the area. The area is marked complete only when no stop, trial limit or
    /// zero-fill request ended it. A dead source leaves the record as it was.
    /// </summary>
    private GetJumpInformation CurrentBadSectorMove(int currentIndex)
    {
      var currentJumpInfo = (GetJumpInformation) CloningInformation.JumpInfo[currentIndex];
      if (!_driveDeadFound)
      {
        string sectorInfo = "";
        CloneType tempMode = currentJumpInfo.CurrentCloneType;
        if (currentJumpInfo.CurrentCloneType.CurrentMode == CMode.Forward)
        {
          sectorInfo = currentJumpInfo.SourceSatringSector + " - " + currentJumpInfo.SourceEndingSector;
          tempMode.CurrentMode = CMode.Backward;
        }
        else if (currentJumpInfo.CurrentCloneType.CurrentMode == CMode.Backward)
        {
          sectorInfo = currentJumpInfo.SourceSatringSector + " - " + currentJumpInfo.SourceEndingSector;
          tempMode.CurrentMode = CMode.Forward;
        }

        CProgress.State.CNormalCloneType = tempMode;
        if (tempMode.CurrentMode == CMode.Forward)
          ShowLogReport(currentJumpInfo.SourceSatringSector, currentJumpInfo.DestinationSatringSector,
                        "Start Cloning area " + sectorInfo, tempMode.CurrentMode);
        else
          ShowLogReport(currentJumpInfo.SourceSatringSector, currentJumpInfo.DestinationSatringSector,
                        "Start Cloning area " + sectorInfo, tempMode.CurrentMode);


        // Runs the copy; the area's own CurrentCloneType and CurrentCloneCycle, not the global
        // mode, decide its direction and method.
        BadSectorCloningTask(currentJumpInfo);
        if (StopAllCloningTaskNow)
          return currentJumpInfo;
        if (_isDemoLimitOver)
          return currentJumpInfo;
       
        if (!IsWriteZeroRequest)
        {
         ShowLogReport(currentJumpInfo.SourceSatringSector, currentJumpInfo.DestinationSatringSector,
                          "Cloning area " + sectorInfo + " is Completed", tempMode.CurrentMode);
          currentJumpInfo.IsComplete = true;
        }
      }
      return currentJumpInfo;
    }

    /// <summary>
    /// Clones one skipped area with jumps enabled, a jump size of half the area and a threshold of
    /// 5. JumpInProgress areas run in their recorded direction, either from their boundary or, on
    /// resume, from the saved current positions. Other areas are split at the middle: the first
    /// half runs backward toward the start, and the second half runs forward toward the end.
    /// </summary>
    private void BadSectorCloningTask(GetJumpInformation currentJump)
    {
      _applicationMainCloningType = currentJump.CurrentCloneType;
      if (currentJump.CurrentCloneCycle == CloningCycle.JumpInProgress)
      {
        // The block must not exceed the area. Example: a 300-sector area reads 300 sectors at a
        // time, a 2,048-sector area reads 512.
        if (currentJump.TotalNumberOfSectorClone < 512)
          _numberOfSectorRead = (uint)currentJump.TotalNumberOfSectorClone;
        else
          _numberOfSectorRead = 512;
        if (currentJump.CurrentCloneType.CurrentMode == CMode.Backward)
        {
          if (_isJumpAreaCloneNormaly)
          {
           
            // With full 512-sector blocks, the first block starts one block below the area end so
            // it ends at the boundary. Example: area 10,000 to 12,048 starts at 11,536 with a jump
            // size of 1,024.
            if (_numberOfSectorRead == 512)
            {
              BackwardCloning(currentJump.SourceEndingSector - _numberOfSectorRead, currentJump.SourceSatringSector,
                currentJump.DestinationEndingSector - _numberOfSectorRead,
                currentJump.DestinationSatringSector, true,
                currentJump.TotalNumberOfSectorClone/2, 5);
              if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
                return;
              if (StopAllCloningTaskNow)
                return;
              if (_isDemoLimitOver)
                return;
            }
            else
            {
              BackwardCloning(currentJump.SourceEndingSector, currentJump.SourceSatringSector,
               currentJump.DestinationEndingSector,
               currentJump.DestinationSatringSector, true,
               currentJump.TotalNumberOfSectorClone / 2, 5);
              if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
                return;
              if (StopAllCloningTaskNow)
                return;
              if (_isDemoLimitOver)
                return;
            }
          }
          else
          {
            BackwardCloning(CProgress.State.Source.Current, currentJump.SourceSatringSector,
                            CProgress.State.Destination.Current, currentJump.DestinationSatringSector,
                            true, currentJump.TotalNumberOfSectorClone / 2, 5);
            if (StopAllCloningTaskNow)
              return;
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (_isDemoLimitOver)
              return;
            _isJumpAreaCloneNormaly = true;
          }
        }
        else if (currentJump.CurrentCloneType.CurrentMode == CMode.Forward)
        {
          if (_isJumpAreaCloneNormaly)
          {
            ForwaredCloning(currentJump.SourceSatringSector, currentJump.SourceEndingSector,
                                 currentJump.DestinationSatringSector, 
                            true, currentJump.TotalNumberOfSectorClone / 2, 5);
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (StopAllCloningTaskNow)
              return;
            if (_isDemoLimitOver)
              return;

          }
          else
          {
            ForwaredCloning(
              CProgress.State.Source.Current, 
              currentJump.SourceEndingSector,
              CProgress.State.Destination.Current, true, 
              currentJump.TotalNumberOfSectorClone / 2, 5);
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (StopAllCloningTaskNow)
              return;
            if (_isDemoLimitOver)
              return;
            _isJumpAreaCloneNormaly = true;
            
          }
        }
      }
      else
      {
        // Split-area cloning. Example: a 1,000-sector area at 5,000 gives a half of 500 and a
        // block of 501. Sectors 5,500 down to 5,000 are cloned backward, then 5,500 up to 6,000
        // forward.
        CProgress.State.CCloneCycle = CloningCycle.HeadTail;
        int repairModeSkipSectorNumber = (int) ((currentJump.TotalNumberOfSectorClone + 1)/2);
        if (repairModeSkipSectorNumber < 512)
          _numberOfSectorRead = (uint) (repairModeSkipSectorNumber + 1);
        else
          _numberOfSectorRead = 512;
        if (!_isJumpAreaCloneNormaly)
        {
          // On resume, a current position at or below the middle means the backward half was
          // unfinished: it is finished first, then the whole forward half runs. Otherwise only the
          // forward half continues from the saved position.
          if (CProgress.State.Source.Current <= currentJump.SourceSatringSector + repairModeSkipSectorNumber)
          {
            BackwardCloning(CProgress.State.Source.Current, currentJump.SourceSatringSector,
                            CProgress.State.Destination.Current, currentJump.DestinationSatringSector, true,
                            currentJump.TotalNumberOfSectorClone/2, 5);
            if (StopAllCloningTaskNow)
              return;
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (_isDemoLimitOver)
              return;

            ForwaredCloning(
              currentJump.SourceSatringSector + repairModeSkipSectorNumber,
              currentJump.SourceEndingSector,
              currentJump.DestinationSatringSector + repairModeSkipSectorNumber, true,
              currentJump.TotalNumberOfSectorClone/2, 5);
            if (StopAllCloningTaskNow)
              return;
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (_isDemoLimitOver)
              return;
          }
          else
          {
            ForwaredCloning(
              CProgress.State.Source.Current,
              currentJump.SourceEndingSector,
              CProgress.State.Destination.Current, true, currentJump.TotalNumberOfSectorClone/2, 5);
            if (StopAllCloningTaskNow)
              return;
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (_isDemoLimitOver)
              return;
          }
        }
        else
        {
          // With full 512-sector blocks, the backward half starts one block below the middle so
          // the first read ends at the middle sector.
          if (_numberOfSectorRead == 512)
          { BackwardCloning(currentJump.SourceSatringSector + repairModeSkipSectorNumber - _numberOfSectorRead,
              currentJump.SourceSatringSector,
              currentJump.DestinationSatringSector + repairModeSkipSectorNumber - _numberOfSectorRead,
              currentJump.DestinationSatringSector, true,
              currentJump.TotalNumberOfSectorClone/2, 5);
            if (StopAllCloningTaskNow)
              return;
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (_isDemoLimitOver)
              return;
          }
          else
          {
            BackwardCloning(currentJump.SourceSatringSector + repairModeSkipSectorNumber,
              currentJump.SourceSatringSector,
              currentJump.DestinationSatringSector + repairModeSkipSectorNumber,
              currentJump.DestinationSatringSector, true,
              currentJump.TotalNumberOfSectorClone/2, 5);
            if (StopAllCloningTaskNow)
              return;
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return;
            if (_isDemoLimitOver)
              return;
          }

          ForwaredCloning(currentJump.SourceSatringSector + repairModeSkipSectorNumber,
                               currentJump.SourceEndingSector,
                               currentJump.DestinationSatringSector + repairModeSkipSectorNumber, true,
                               currentJump.TotalNumberOfSectorClone/2, 5);
          if (StopAllCloningTaskNow)
            return;
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return;
          if (_isDemoLimitOver)
            return;
        }
      }
    }

    /// <summary>
    /// Linear scan; an entry matches only when both source and destination sector agree. A sector
    /// found bad again is then not counted twice.
    /// </summary>
    private bool IsAlreadyInBadSectorArray(long sourceSectorNumber, long destinationSectorNumber)
    {
      for (int index = 0; index < CloningInformation.BadSectorInfo.Count; index++)
      {
        try
        {
          var tempObject = (GetBadSectorInformation) CloningInformation.BadSectorInfo[index];
          if (tempObject.SourceSectorNumber == sourceSectorNumber &&
              tempObject.DestinationSectorNumber == destinationSectorNumber)
            return true;
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
      }
      return false;
    }

    /// <summary>
    /// Final stage: retries every recorded bad sector once more. The list is sorted to match the
    /// run direction, ascending for forward and descending for backward. On resume the loop starts
    /// at the saved Index. Index is stored before each retry, so an interrupted retry is repeated
    /// on resume.
    /// </summary>
    private void PerformBadSectorCloning()
    {
      // Counters start from the full range minus the sectors still listed, whether or not an
      // earlier run already recovered some of them.
      CProgress.State.Source.SectorClone = CProgress.State.Source.Ending - CloningInformation.BadSectorInfo.Count;
      CProgress.State.Destination.SectorClone = CProgress.State.Source.Ending - CloningInformation.BadSectorInfo.Count;

      int strartingIndex = 0;
      IComparer tempComparer;
      if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
      {

        tempComparer = new SortAccBadSectorInfo();
        CloningInformation.BadSectorInfo.Sort(tempComparer);

      }
      else if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Backward)
      {
        tempComparer = new SortDecBadSectorInfo();
        CloningInformation.BadSectorInfo.Sort(tempComparer);
      }

      if (CProgress.State.CCloningType == CurrentCloningType.Resume) strartingIndex = CProgress.State.Index;
      else CProgress.State.Index = 0;
      if (StopAllCloningTaskNow)
        return;

      if (CloningInformation.BadSectorInfo.Count > 0)
      {
        for (; strartingIndex < CloningInformation.BadSectorInfo.Count; strartingIndex++)
        {
          if (StopAllCloningTaskNow)
            return;
          // The refresh thread is restarted if it was aborted, so long retry loops keep updating
          // the screen.
          if (_refreshThread.ThreadState == System.Threading.ThreadState.Aborted)
          {
            _refreshThread = new Thread(UpdateGui) { IsBackground = true };
            _refreshThread.Start();
          }
          CProgress.State.Index = strartingIndex;
          var tempObject = (GetBadSectorInformation) CloningInformation.BadSectorInfo[strartingIndex];
          CProgress.State.CurrentSector = tempObject.SourceSectorNumber;
          _destinationMove = tempObject.DestinationSectorNumber;
          // On success the entry stays in the list with IsComplete set. The list keeps its length,
          // so saved indexes stay valid for resume.
          if (CloningBadSector(CProgress.State.CurrentSector, _destinationMove))
          {
            tempObject.IsComplete = true;
            CloningInformation.BadSectorInfo.RemoveAt(strartingIndex);
            CloningInformation.BadSectorInfo.Insert(strartingIndex, tempObject);
          }
        }
      }
    }
    /// <summary>
    /// Up to BSectorRAttemp single-sector attempts, each logged. The first success decrements
    /// NumberOfSectorNotClone and returns true. With zero attempts the loop is skipped and only the
    /// failure line is logged.
    /// </summary>
    private bool CloningBadSector(long sectorNumber, long destinationBadSector)
    {
      try
      {

      
      for (int attempt = 0; attempt < CProgress.State.BSectorRAttemp; attempt++)
      {
        SourceBuffer = null;
        ShowLogReport(sectorNumber, destinationBadSector,
                      (attempt + 1) + " Attempt to Clone Bad Sector ", CProgress.State.CNormalCloneType.CurrentMode);
        // A single sector with a 250 pause value. A failed read goes through
        // BadSectorFoundWhileCloning, which does not add the sector again because it is already
        // listed.
        if (Cloning(sectorNumber, 1, destinationBadSector, 250))
        {
          if (StopAllCloningTaskNow)
            return false;
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return false;
          CProgress.State.NumberOfSectorNotClone--;
          ShowLogReport(sectorNumber, destinationBadSector, "Skipped Bad Sector Clone Successfully",
                        CProgress.State.CNormalCloneType.CurrentMode);
          return true;
        }

        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          return false;
      }
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }
      ShowLogReport(sectorNumber, destinationBadSector, "Skipped Bad Sector Clone attempt is failed",
                    CProgress.State.CNormalCloneType.CurrentMode);
        return false;
    }

    /// <summary>
    /// Writes zeros over destination sectors from startingSector up to sourceEnding in full blocks,
    /// then one shorter tail write. Image targets go through WriteZeroOnImageFile, which needs the
    /// matching source sector for its lookup records. Example: range 100 to 1,300 with 512-sector
    /// blocks writes at 100 and 612, then 176 sectors at 1,124.
    /// </summary>
    private void FillZeroTask(long startingSector, long sourceEnding, long sourceSectorNumber)
    {
      try
      {
        // If adding this range would push the destination count past the end of the range, the
        // range is taken off the count first, as long as the count stays above zero.
        if (CProgress.State.Destination.SectorClone + (sourceEnding - startingSector) >
            CProgress.State.Destination.Starting + CProgress.State.Source.Ending)
        {
          if ((CProgress.State.Destination.SectorClone - (sourceEnding - startingSector)) > 0)
          {
            CProgress.State.Destination.SectorClone -= (sourceEnding - startingSector);
          }
        }
        _zeroArray = null;
        _zeroArray = new byte[_numberOfSectorRead*512];
        _zeroArray.Initialize();

        long index = startingSector;
        // Stops while a full block still fits. The remainder is handled below, so no write goes
        // past sourceEnding.
        for (; index + _numberOfSectorRead <= sourceEnding; index += _numberOfSectorRead)
        {
          
          if (_refreshThread.ThreadState == System.Threading.ThreadState.Aborted)
          {
            _refreshThread = new Thread(UpdateGui) { IsBackground = true };
            _refreshThread.Start();
          }
          // The main form's stop request is honoured here as well as the local stop flag, since
          // zero-fill can take long.
          if (ParentWizard.MirrorImage.IsStopCloning)
            return;
          if (StopAllCloningTaskNow)
            return;
          if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile ||
              CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
          {

            if (StopAllCloningTaskNow)
              return;
            IsWritingRequest = true;
            WriteZeroOnImageFile(index, ref sourceSectorNumber, _numberOfSectorRead);
            IsWritingRequest = false;
          }
          else
          {
            CProgress.State.Destination.Current = index;
            _writeDestination.WriteSector(index, _zeroArray);
            CProgress.State.TotalZeroFillArea += _numberOfSectorRead;
            CProgress.State.Destination.SectorClone += _numberOfSectorRead;
            CProgress.State.Destination.Current = index;
            CProgress.State.TempInex += _numberOfSectorRead;
          }
         
        }
        if (sourceEnding > index)
        {
          // The remainder is always smaller than one block, so the cast to uint cannot overflow.
          uint tempRemainingSectorNumber = (uint)(sourceEnding - index);
          // One full block is taken off the destination count before the tail is added back below.
          CProgress.State.Destination.SectorClone -= _numberOfSectorRead;
          index = sourceEnding - tempRemainingSectorNumber;

          if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile ||
              CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
          {
            if (StopAllCloningTaskNow)
              return;
            _zeroArray = new byte[tempRemainingSectorNumber*512];
            _zeroArray.Initialize();
            IsWritingRequest = true;
            WriteZeroOnImageFile(index, ref sourceSectorNumber, tempRemainingSectorNumber);
            IsWritingRequest = false;
          }
          else
          {
            if (StopAllCloningTaskNow)
              return;
            
            _zeroArray = new byte[tempRemainingSectorNumber*512];
            _zeroArray.Initialize();
            _writeDestination.WriteSector(index, _zeroArray);
            CProgress.State.TotalZeroFillArea += tempRemainingSectorNumber;
            CProgress.State.Destination.SectorClone += tempRemainingSectorNumber;
            CProgress.State.Destination.Current = index;
            CProgress.State.TempInex += tempRemainingSectorNumber;
          }
        }
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }
    }

    /// <summary>
    /// Writes a zero block into the image at LocationInfile and then records it exactly like a data
    /// block. It appends the record to the temporary table, mirrors it to sector 40, updates the
    /// header at sector 0, and advances the write position. On a write error it returns
    /// WriteFailTask's result and records nothing.
    /// </summary>
    private bool WriteZeroOnImageFile(long tempCount, ref long sourceSectorNumber, uint numberOfSector)
    {

      if (CProgress.State.IsCompress)
      {
        // With compression on, Compress returns either the gzip form or the raw block and sets
        // BufferSize to the returned length in bytes and IsCompress to match. A restore uses both
        // fields.
        if (_writeDestination.WriteSector(_tempCompressFileInformation.LocationInfile, Compress(_zeroArray,
            ref _tempCompressFileInformation.BufferSize,
            ref _tempCompressFileInformation.IsCompress)) ==
            -1)
        {
          _isDestinationDead = true;
          _isBadArarCloinginProgress = true;
          return WriteFailTask(tempCount, numberOfSector, sourceSectorNumber);
        }
      }
      else
      {
        if (_writeDestination.WriteSector(_tempCompressFileInformation.LocationInfile, _zeroArray) ==
            -1)
        {
          _isDestinationDead = true;
          _isBadArarCloinginProgress = true;
          return WriteFailTask(tempCount, numberOfSector, sourceSectorNumber);
        }

        // Without compression BufferSize holds a sector count, not a byte count.
        _tempCompressFileInformation.BufferSize = numberOfSector;
      }

      // The source sector number is the lookup key. The caller's counter is advanced at the end,
      // so the next block gets the next key.
      _tempCompressFileInformation.SectorNumber = sourceSectorNumber;
      _tempCompressFileInformation.NumberOfSector = numberOfSector;
      StructToBuffer.StructureToByteArray(_tempCompressFileInformation, ref _tempImageInfo);
      _lockupTableFile.Write(_tempImageInfo, 0, _tempImageInfo.Length);
      _writeDestination.WriteSector(40, _tempImageInfo);
      _lockuptablelsize += _tempImageInfo.Length;

            ObjImageFileStr.ImageCloneMode = CProgress.State.MainCloneType.CurrentMode;
            // Compressed: advance by whole sectors plus one, so 1,000 bytes moves 1,000/512+1 = 2
            // sectors. Raw: advance by the sector count plus one, so 512 sectors moves 513.
            if (CProgress.State.IsCompress)
       
              _tempCompressFileInformation.LocationInfile = _tempCompressFileInformation.LocationInfile +
              ((_tempCompressFileInformation.BufferSize / 512) + 1);
              else
              _tempCompressFileInformation.LocationInfile = _tempCompressFileInformation.LocationInfile +
                (_tempCompressFileInformation.BufferSize) + 1;





              ObjImageFileStr.CurrentPossitinInFile = _tempCompressFileInformation.LocationInfile;
            ObjImageFileStr.isCompress = CProgress.State.IsCompress;
            ObjImageFileStr.LookupTableSize = _lockuptablelsize;
            ObjImageFileStr.LookupTableLocation = _tempCompressFileInformation.LocationInfile;

            StructToBuffer.StructureToByteArray(ObjImageFileStr, ref _tempImageInfo);
            _writeDestination.WriteSector(0, _tempImageInfo);
     
      sourceSectorNumber += numberOfSector;
      CProgress.State.TotalZeroFillArea += numberOfSector;
      CProgress.State.Destination.SectorClone += numberOfSector;
      CProgress.State.Destination.Current = tempCount;
      CProgress.State.TempInex += numberOfSector;


      return true;
    }

    /// <summary>
    /// Called after the zero-fill choice. First zeros every incomplete skipped area other than the
    /// current one. Then it zeros the uncopied part of the current stage: for the first pass, from
    /// the current position to the range end when going forward, or from the range start to it when
    /// going backward; for a skipped area, the rest of that area. Finally the destination count is
    /// set to the range minus known bad sectors.
    /// </summary>
    private void ZeroFillOnDestination()
    {
      _zeroArray = new byte[512 * _numberOfSectorRead];
      _zeroArray.Initialize();
      CProgress.State.IsCancelPress = true;
      CProgress.State.Source.ZeroFill = CProgress.State.Source.Current;
      CProgress.State.Destination.ZeroFill = CProgress.State.Destination.Current;
      switch (CProgress.State.CCloneCycle)
      {
        case CloningCycle.FirstCycleClone:
          // -1 matches no index, so every incomplete area is zeroed.
          WriteZeroOnJumpArea(-1);
          _destinationMove = CProgress.State.Destination.Current;
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
          {
            FillZeroTask(CProgress.State.Destination.ZeroFill,
                              CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                              CProgress.State.Source.ZeroFill);
            if (StopAllCloningTaskNow)
              return;
          }
          else if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Backward)
          {
            FillZeroTask(CProgress.State.Destination.Starting, CProgress.State.Destination.ZeroFill,
                              CProgress.State.Source.ZeroFill);
            if (StopAllCloningTaskNow)
              return;
          }
          // The first pass counts as finished, so the position shown is the end of the destination
          // range.
          CProgress.State.Destination.Current = CProgress.State.Destination.Starting + CProgress.State.Source.Ending;
          break;
        case CloningCycle.JumpInProgress:
          WriteZeroOnJumpArea(CProgress.State.Index);
          var tempInfo = (GetJumpInformation)CloningInformation.JumpInfo[CProgress.State.Index];
          if (tempInfo.CurrentCloneType.CurrentMode == CMode.Forward)
          {
            FillZeroTask(CProgress.State.Destination.ZeroFill, tempInfo.DestinationEndingSector,
                              tempInfo.SourceSatringSector);
            if (StopAllCloningTaskNow)
              return;
          }
          else if (tempInfo.CurrentCloneType.CurrentMode == CMode.Backward)
          {
            FillZeroTask(tempInfo.DestinationSatringSector, CProgress.State.Destination.ZeroFill,
                              tempInfo.SourceSatringSector);
            if (StopAllCloningTaskNow)
              return;
          }
          // The record is written back with IsZeroFilled set, so the area's state is kept in the
          // list.
          tempInfo.IsZeroFilled = true;
          CloningInformation.JumpInfo.RemoveAt(CProgress.State.Index);
          CloningInformation.JumpInfo.Insert(CProgress.State.Index, tempInfo);
          break;
        case CloningCycle.HeadTail:
          WriteZeroOnJumpArea(CProgress.State.Index);
          tempInfo = (GetJumpInformation)CloningInformation.JumpInfo[CProgress.State.Index];
          int skipAreaSize = (int) ((tempInfo.TotalNumberOfSectorClone + 1)/2);
          // In split-area mode, a zero-fill point at or below the middle means the backward half
          // was unfinished. Its remaining part and the whole forward half are zeroed. Otherwise
          // only the forward half from the current point is zeroed.
          if (CProgress.State.Destination.ZeroFill <= tempInfo.DestinationSatringSector + skipAreaSize)
          {
            FillZeroTask(tempInfo.DestinationSatringSector, CProgress.State.Destination.ZeroFill,
                              tempInfo.SourceSatringSector);
            if (StopAllCloningTaskNow)
              return;
            FillZeroTask(tempInfo.DestinationSatringSector + skipAreaSize, tempInfo.DestinationEndingSector,
                              tempInfo.SourceSatringSector + skipAreaSize);
            if (StopAllCloningTaskNow)
              return;
          }
          else
          {
            FillZeroTask(CProgress.State.Destination.ZeroFill, tempInfo.DestinationEndingSector,
                              CProgress.State.Source.ZeroFill);
            if (StopAllCloningTaskNow)
              return;
          }
          tempInfo.IsZeroFilled = true;
          CloningInformation.JumpInfo.RemoveAt(CProgress.State.Index);
          CloningInformation.JumpInfo.Insert(CProgress.State.Index, tempInfo);
          break;
      }
      CProgress.State.Destination.SectorClone = CProgress.State.Destination.Starting + CProgress.State.Source.Ending - CloningInformation.BadSectorInfo.Count;

    }

    /// <summary>
    /// Zeros every incomplete area except currentIndex and marks each zeroed record. Completed
    /// areas already hold copied data and are left alone.
    /// </summary>
    private void WriteZeroOnJumpArea(int currentIndex)
    {
      for (int index = 0; index < CloningInformation.JumpInfo.Count; index++)
      {
        if (currentIndex == index)
          continue;
        var tempInfo = (GetJumpInformation) CloningInformation.JumpInfo[index];
        if (tempInfo.IsComplete)
          continue;
        FillZeroTask(tempInfo.DestinationSatringSector, tempInfo.DestinationEndingSector,
                          tempInfo.SourceSatringSector);
        if (StopAllCloningTaskNow)
          return;
        tempInfo.IsZeroFilled = true;
        CloningInformation.JumpInfo.RemoveAt(index);
        CloningInformation.JumpInfo.Insert(index, tempInfo);
      }
    }


    /// <summary>
    /// Runs on a thread-pool thread through the delegate. The out value reports which thread did
    /// the read. An exception leaves SourceBuffer null, as GetDataFromSoruce cleared it, which
    /// callers treat as a bad read.
    /// </summary>
    private void GetDriveData(long sectorNumber,uint sectorRead,int iCallTime,out int iExecThread)
    {
      iExecThread = GetCurrentThreadId();
      try
      {
       SourceBuffer = ReadSource.ReadSector(sectorNumber, sectorRead);
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }
    }

    /// <summary>
    /// Bypass mode reads NumberOfSectorNotClone sectors and appends NumberOfSectorSkip zero sectors
    /// to form one block, cut to numberofSector when fewer are asked for. Example: 8 read and 24
    /// skipped give a 32-sector block with the last 24 zero. Other modes read the requested sectors
    /// directly.
    /// </summary>
    private void BwDoWork(long sourceSectorNumber, uint numberofSector, int pauseTime)
    {
      if (CProgress.State.CNormalCloneType.CurrentType == CType.ByPass)
      {
        GetDataFromSoruce(sourceSectorNumber, (uint) CProgress.State.NumberOfSectorNotClone, pauseTime);
        if (SourceBuffer != null)
        {
          Buffer.BlockCopy(SourceBuffer, 0, _tempSourceBuffer, 0, SourceBuffer.Length);
          Buffer.BlockCopy(_zeroArray, 0, _tempSourceBuffer, SourceBuffer.Length,
                                _zeroArray.Length);
          SourceBuffer = null;
          SourceBuffer = _tempSourceBuffer;
        }
        else
        {
            // If the whole read fails, each sector is read on its own, and a zero sector takes the
            // place of any that fails. The block is then still complete and can be written.
            byte[] ZeroBuffer = new byte[512];
            ZeroBuffer.Initialize();
          for (int loop = 0; loop < CProgress.State.NumberOfSectorNotClone; loop++)
          {
            GetDataFromSoruce(sourceSectorNumber + loop, 1, pauseTime);
            if (SourceBuffer != null)
            {
              Buffer.BlockCopy(SourceBuffer, 0, _tempSourceBuffer, loop*512,
                                    SourceBuffer.Length);

            }
            else
            {
              Buffer.BlockCopy(ZeroBuffer, 0, _tempSourceBuffer, loop * 512,
                                    ZeroBuffer.Length);
            }
          }
          if (SourceBuffer != null)
            Buffer.BlockCopy(_zeroArray, 0, _tempSourceBuffer, (int) CProgress.State.NumberOfSectorNotClone*512,
                                  _zeroArray.Length);

          SourceBuffer = null;

          SourceBuffer = _tempSourceBuffer;
        }
        if (numberofSector < _numberOfSectorRead)
          Array.Resize(ref SourceBuffer, (int) numberofSector*512);
      }
      else
      {
        GetDataFromSoruce(sourceSectorNumber, numberofSector, pauseTime);
      }
    }

    /// <summary>
    /// True when a listed sector equals the start, or for multi-sector reads lies from start to
    /// start + count inclusive. Example: start 1,000 and 512 sectors match entries 1,000 to 1,512.
    /// </summary>
    private bool FindBSectorInfile(long sourceSectorNumber,uint numberofSector)
    {
      for (int index = 0; index < _customBadSector.Count; index++)
      {
        if (sourceSectorNumber == (long) _customBadSector[index])
        {
          return true;
        }
        if (numberofSector != 1)
        {
          if (sourceSectorNumber <= (long) _customBadSector[index] &&
              sourceSectorNumber + numberofSector >= (long) _customBadSector[index])
          {
            return true;
          }
        }
      }
      return false;
    }
    /// <summary>
    /// Clears SourceBuffer first so a failed or skipped read shows as null. Sectors listed in the
    /// bad-sector file count as unreadable for device sources without a read.
    /// </summary>
    private void GetDataFromSoruce(long sourceSectorNumber, uint numberofSector, int pauseTime)
    {
      SourceBuffer = null;
      if (CProgress.State.CCloningAction != CurrentCloningAction.FileToDrive &&
          CProgress.State.CCloningAction != CurrentCloningAction.FileToPartition &&
          CProgress.State.CCloningAction != CurrentCloningAction.FileToFile)
      {
        if (FindBSectorInfile(sourceSectorNumber, numberofSector)) 
          return;
      }

      int tempTheradId;
      // EndInvoke waits for the read to finish, so SourceBuffer is settled when this method
      // returns, however the 10 ms wait on the handle turns out.
      IAsyncResult itfAR = _objReadSource.BeginInvoke(sourceSectorNumber, numberofSector,  pauseTime, out tempTheradId,null, null);
      itfAR.AsyncWaitHandle.WaitOne(10, true);
      _objReadSource.EndInvoke(out tempTheradId, itfAR);
    }

    /// <summary>
    /// Compares the cloned-sector count with a fixed count; the trial check in
    /// PerformNormalHeadCloning uses the result.
    /// </summary>
    private bool IsValidRange()
    {

      return CProgress.State.Source.SectorClone < 251658240;
    }
      /// <summary>
      /// Reads the image block for the entry at _compressDataIndex. With compression on, each entry
      /// is read as BufferSize from its position and decompressed only when its IsCompress flag
      /// says it was stored compressed.
      /// </summary>
      private void GetuUncompressData()
      {
          SourceBuffer = null;
          var tempCompressFileInformation =
              (CompressFileInformation)_compressImageInfo.GetByIndex(_compressDataIndex);
          if (CProgress.State.IsCompress)
          {
              SourceBuffer = !tempCompressFileInformation.IsCompress
                                 ? ReadSource.ReadSector(tempCompressFileInformation.LocationInfile,
                                                         tempCompressFileInformation.BufferSize)
                                 : Decompress(ReadSource.ReadSector(tempCompressFileInformation.LocationInfile,
                                                                    tempCompressFileInformation.
                                                                        BufferSize));
          }
          else
          {
              SourceBuffer = ReadSource.ReadSector(tempCompressFileInformation.LocationInfile, (uint) tempCompressFileInformation.BufferSize);
          }
      }
    /// <summary>
    /// Single entry point for copying one block; returns true on success. For device sources a
    /// block reaching past Starting + Ending counts as done without a read. Example: Starting 2,048
    /// and Ending 100,000 skip a 512-sector block at 101,800, since 102,312 &gt; 102,048. Bypass
    /// mode always reports success, so it never goes into sector-by-sector probing.
    /// </summary>
    private bool Cloning(long sourceSectorNumber, uint numberofSector, long destinationSectorNumber, int currentDelay)
    {
      if (CProgress.State.CCloningAction != CurrentCloningAction.FileToDrive &&
          CProgress.State.CCloningAction != CurrentCloningAction.FileToPartition &&
          CProgress.State.CCloningAction != CurrentCloningAction.FileToFile)
      {
         if (sourceSectorNumber + numberofSector > CProgress.State.Source.Starting + CProgress.State.Source.Ending)
        return true;
      }
      if (CProgress.State.CNormalCloneType.CurrentType == CType.ByPass)
      {
        PerformNormalHeadCloning(sourceSectorNumber, numberofSector, destinationSectorNumber, currentDelay);
        return true;
      }
      else return PerformNormalHeadCloning(sourceSectorNumber, numberofSector, destinationSectorNumber, currentDelay);
    }

    /// <summary>
    /// Checks the trial limit, publishes the current positions for the screen and for resume, reads
    /// the block and then writes it or records it as bad. It returns true after a write or when the
    /// limit stops the run; the callers then leave through the _isDemoLimitOver flag. It returns
    /// false for a bad read or a failed write, and after any exception.
    /// </summary>
    private bool PerformNormalHeadCloning(long sourceSectorNumber, uint numberofSector, long destinationSectorNumber,
                                          int currentDelay)
    {
      try
      {
        if (!CProgress.State.IsRegister)
        {
          if (!IsValidRange())
          {
            // Without a full licence the notification runs modally on the UI thread. OK marks the
            // run as registered and copying continues; any other answer ends it through the limit
            // flag.
            if (ParentWizard.MirrorImage.CLicenseType != LicenseType.FullLicense)
            {
              // Trial Version
              ParentWizard.MirrorImage.Invoke(new ThreadStart( () => 
                { 
                    var tempDemoNotification = new DemoNotification();
                    if (tempDemoNotification.ShowDialog(ParentWizard.MirrorImage) == DialogResult.OK)
                    {
                        CProgress.State.IsRegister = true;
                    }
                    else
                    {
                        _isDemoLimitOver = true;
                    }
                }));
              if (_isDemoLimitOver)
                return true;
            }
            else
            {
              _isDemoLimitOver = true;
              return true;
            }
          }
        }
        // Set before the read, so the screen and a saved resume point show the block in progress
        // even if the read hangs.
        CProgress.State.Source.Current = sourceSectorNumber;
        CProgress.State.Destination.Current = destinationSectorNumber;
        if (_refreshThread.ThreadState == System.Threading.ThreadState.Aborted)
        {
          _refreshThread = new Thread(UpdateGui) { IsBackground = true };
          _refreshThread.Start();
        }
        // Image sources are read by lookup index, not by sector, so _compressDataIndex must match
        // sourceSectorNumber here.
        if (CProgress.State.CCloningAction == CurrentCloningAction.FileToDrive ||
            CProgress.State.CCloningAction == CurrentCloningAction.FileToPartition ||
            CProgress.State.CCloningAction == CurrentCloningAction.FileToFile)
        {
          GetuUncompressData();
          return SourceBuffer != null ? PerformNormalCloning(destinationSectorNumber, numberofSector, sourceSectorNumber) : BadSectorFoundWhileCloning(destinationSectorNumber, sourceSectorNumber);
        }
        
        if (CProgress.State.MainCloneType.CurrentType == CType.ByPass)
          BwDoWork(sourceSectorNumber, numberofSector, currentDelay);
        else

          BwDoWork(sourceSectorNumber, numberofSector, currentDelay);
        return SourceBuffer == null ? BadSectorFoundWhileCloning(destinationSectorNumber, sourceSectorNumber) : PerformNormalCloning(destinationSectorNumber, numberofSector, sourceSectorNumber);
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
        IsWritingRequest = false;
      }
      return false;
    }

    /// <summary>
    /// Convert the structure(object of struct) to byte array
    /// </summary>
    /// <param name="obj">struct object that you want to convert to byte array</param>
    /// <returns>return byte array</returns>
    private static byte[] StructureToByteArray(object obj)
    {
      int len = 0;
      try
      {
        len = Marshal.SizeOf(obj);
      }
      catch (Exception exception)
      {
        Debug.Write(exception.Message);
      }

      var arr = new byte[len];

      IntPtr ptr = Marshal.AllocHGlobal(len);
      Marshal.StructureToPtr(obj, ptr, true);
      Marshal.Copy(ptr, arr, 0, len);
      Marshal.FreeHGlobal(ptr);

      return arr;
    }

    /// <summary>
    /// Convert the byte array to structs and store them in a sorted list
    /// </summary>
    /// <param name="driveArray">byte array that you want to convert</param>
    /// <param name="tempObject">struct</param>
    /// <returns>return sorted list of the entries keyed by sector number</returns>
    public static SortedList GetSortedArrayListofGivenObject(byte[] driveArray, CompressFileInformation tempObject)
    {
      var lookupTable = new SortedList();
      int structSize = Marshal.SizeOf(tempObject);
      var tempPtr = Marshal.AllocHGlobal(structSize);
      var ptrBuffer = new byte[structSize];
      object obj = new CompressFileInformation();
      for (int lookup = 0; lookup < driveArray.Length/structSize; lookup++)
      {
        try
        {
          Buffer.BlockCopy(driveArray, lookup*structSize, ptrBuffer, 0, structSize);
          Marshal.Copy(ptrBuffer, 0, tempPtr, ptrBuffer.Length);
          StructToBuffer.ByteArrayToStructure(ptrBuffer, ref obj);
          tempObject = (CompressFileInformation) obj;
          lookupTable.Add(tempObject.SectorNumber, tempObject);
        }
        catch
        {
          try
          {
            if (lookupTable.Contains(tempObject.SectorNumber))
            {
              int numberfindAt = lookupTable.IndexOfKey(tempObject.SectorNumber);
              var storedEntry = (CompressFileInformation) lookupTable.GetByIndex(numberfindAt);
              if (tempObject.NumberOfSector >= storedEntry.NumberOfSector)
              {
                lookupTable.RemoveAt(numberfindAt);
                lookupTable.Add(tempObject.SectorNumber, tempObject);
              }
            }
          }
          catch
          {
          }
        }
      }
      return lookupTable;
    }

    /// <summary>
    /// Gzips the buffer and puts the original length in front as 4 bytes from BitConverter, the
    /// layout that Decompress reads. The compressed form is used only when it is smaller, or always
    /// with keepCompressed (the lookup table, which readers always inflate); otherwise the original
    /// buffer comes back with isCompress false. In both cases size becomes the returned length in
    /// bytes.
    /// </summary>
    private byte[] Compress(byte[] buffer, ref long size, ref bool isCompress, bool keepCompressed = false)
    {
      var deCompressStream = new MemoryStream();
      var zipStream = new GZipStream(deCompressStream, CompressionMode.Compress, true);
      zipStream.Write(buffer, 0, buffer.Length);
      zipStream.Close();
      deCompressStream.Position = 0;
      var compressBuffer = new byte[deCompressStream.Length + 4];
      Buffer.BlockCopy(deCompressStream.ToArray(), 0, compressBuffer, 4, (int) deCompressStream.Length);
      Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, compressBuffer, 0, 4);
      deCompressStream.Close();
      if (keepCompressed || buffer.Length > compressBuffer.Length)
      {
        size = compressBuffer.Length;
        isCompress = true;
        return compressBuffer;
      }
      isCompress = false;
      size = buffer.Length;
      return buffer;
    }

    /// <summary>
    /// Reads the 4-byte length prefix, then inflates the rest into a buffer of that length.
    /// </summary>
    private byte[] Decompress(byte[] gzBuffer)
    {
      var deCompressStream = new MemoryStream();
      int msgLength = BitConverter.ToInt32(gzBuffer, 0);
      deCompressStream.Write(gzBuffer, 4, gzBuffer.Length - 4);
      var buffer = new byte[msgLength];
      deCompressStream.Position = 0;
      var zipStream = new GZipStream(deCompressStream, CompressionMode.Decompress);
      zipStream.Read(buffer, 0, buffer.Length);
      return buffer;
    }
    /// <summary>
    /// Writes SourceBuffer and updates the counters. For image targets the block goes to
    /// LocationInfile, and then the record, the header and the next position are updated as in
    /// WriteZeroOnImageFile. For device targets it goes straight to destinationSectorNumber. A
    /// write returning -1 hands over to WriteFailTask.
    /// </summary>
    private bool PerformNormalCloning(long destinationSectorNumber, uint numberofSector, long sourceSectorNumber)
    {
      IsWritingRequest = true;
      if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile ||
          CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
      {
        
        if (CProgress.State.IsCompress)
        {
          if (_writeDestination.WriteSector(_tempCompressFileInformation.LocationInfile, Compress(SourceBuffer,
            ref _tempCompressFileInformation.BufferSize,
            ref _tempCompressFileInformation.IsCompress)) ==
            -1)
          {
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            {
              IsWritingRequest = false;
              return false;
            }
            _isDestinationDead = true;
            return WriteFailTask(destinationSectorNumber, numberofSector, sourceSectorNumber);
          }
        }
        else
        {
          if (_writeDestination.WriteSector(_tempCompressFileInformation.LocationInfile, SourceBuffer) ==
              -1)
          {
            _isDestinationDead = true;
            _isBadArarCloinginProgress = true;
            return WriteFailTask(destinationSectorNumber, numberofSector, sourceSectorNumber);

          }
          // Raw images store a sector count in BufferSize, matching how GetuUncompressData reads
          // raw entries.
          _tempCompressFileInformation.BufferSize = numberofSector;
        }
        
        _tempCompressFileInformation.SectorNumber = sourceSectorNumber;
        _tempCompressFileInformation.NumberOfSector = numberofSector;
                StructToBuffer.StructureToByteArray(_tempCompressFileInformation, ref _tempImageInfo);
        // Each record goes to the temporary table file and to sector 40 of the image, so the
        // latest record is also kept inside the image itself.
        _lockupTableFile.Write(_tempImageInfo, 0, _tempImageInfo.Length);
        _writeDestination.WriteSector(40, _tempImageInfo);
        _lockuptablelsize += _tempImageInfo.Length;
        
        ObjImageFileStr.ImageCloneMode = CProgress.State.MainCloneType.CurrentMode;
        if (CProgress.State.IsCompress)
     
          _tempCompressFileInformation.LocationInfile = _tempCompressFileInformation.LocationInfile +
                                                        ((_tempCompressFileInformation.BufferSize / 512) + 1);
        else
          _tempCompressFileInformation.LocationInfile = _tempCompressFileInformation.LocationInfile +
                                                        (_tempCompressFileInformation.BufferSize) + 1;


        
        
        
        ObjImageFileStr.CurrentPossitinInFile = _tempCompressFileInformation.LocationInfile;
        ObjImageFileStr.isCompress = CProgress.State.IsCompress;
        ObjImageFileStr.LookupTableSize = _lockuptablelsize;
        ObjImageFileStr.LookupTableLocation = _tempCompressFileInformation.LocationInfile;

        StructToBuffer.StructureToByteArray(ObjImageFileStr, ref _tempImageInfo);
        _writeDestination.WriteSector(0, _tempImageInfo);
        CProgress.State.Source.SectorClone += numberofSector;
        CProgress.State.Destination.SectorClone += numberofSector;
        CProgress.State.TempInex += numberofSector;
      }
      else
      {
        if (_writeDestination.WriteSector(destinationSectorNumber, SourceBuffer) == -1)
        {
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return false;
          _isDestinationDead = true;
          return WriteFailTask(destinationSectorNumber, numberofSector, sourceSectorNumber);
        }
        // A good write clears the dead-destination flag, which lets SetShowDestinationMove record
        // jumps again.
        _isDestinationDead = false;
        CProgress.State.Source.SectorClone += numberofSector;
        CProgress.State.Destination.SectorClone += numberofSector;
        CProgress.State.TempInex += numberofSector;
      }
      IsWritingRequest = false;
      return true;
    }

    /// <summary>
    /// Ends an image: reads the whole temporary table back, writes it compressed at the current end
    /// of the data, and points the header at it. Compress sets _lockuptablelsize to the stored
    /// length, which GetLookupTable later reads. The stream is closed here, so no more records can
    /// be added afterwards.
    /// </summary>
    public void SaveFileData()
    {
      // The stream is closed and reopened in some states, so the read below starts from a fresh
      // handle at the start of the file.
      if (!_lockupTableFile.CanWrite || _lockupTableFile.CanSeek)
      {
        try
        {
          _lockupTableFile.Close();
        }
        catch
        {
        }

        _lockupTableFile = new FileStream(_tempLockupTablePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
      }
      var tempBuffer = new byte[_lockupTableFile.Length];
      try
      {
        _lockupTableFile.Seek(0, SeekOrigin.Begin);
        _lockupTableFile.Read(tempBuffer, 0, (int)_lockupTableFile.Length);
        _lockupTableFile.Close();
      }
      catch (Exception exception)
      {
        Debug.Write(exception.Message);
      }
      bool isCom = true;
      _writeDestination.WriteSector(_tempCompressFileInformation.LocationInfile,
                                    Compress(tempBuffer, ref _lockuptablelsize, ref isCom, true));
      ObjImageFileStr.CurrentPossitinInFile = _tempCompressFileInformation.LocationInfile;
      ObjImageFileStr.isCompress = CProgress.State.IsCompress;
      ObjImageFileStr.LookupTableSize = _lockuptablelsize;
      ObjImageFileStr.LookupTableLocation = _tempCompressFileInformation.LocationInfile;

      StructToBuffer.StructureToByteArray(ObjImageFileStr, ref _tempImageInfo);
      _writeDestination.WriteSector(0, _tempImageInfo);
    }
    /// <summary>
    /// Handles a failed destination write and always returns false, except that Retry returns the
    /// result of a fresh write. While probing, a dialog on the UI thread offers Retry, which
    /// reconnects and writes again, and Abort, which stops everything and suppresses later dialogs.
    /// Any other answer counts a destination bad sector. Outside probing the destination is
    /// reconnected silently.
    /// </summary>
    private bool WriteFailTask(long destinationSectorNumber, uint numberofSector, long sourceSectorNumber)
    {
      if (_isBadArarCloinginProgress)
      {
        if (!_isAbrotPressInDestinationCloning)
        {
          DialogResult tempResult = DialogResult.None;
          ParentWizard.MirrorImage.Invoke(new ThreadStart( () => 
          {
            using (var destDeadForm = new DestinationDeadNotification())
            {
                destDeadForm.ShowDialog(ParentWizard.MirrorImage);
                tempResult = destDeadForm.CDialogResult;
            }
          }));

          switch (tempResult)
          {
            case DialogResult.Retry:
              // Reconnect first, since the old handle belonged to the failed device.
              ReconnectDestination();
              return PerformNormalCloning(destinationSectorNumber, numberofSector, sourceSectorNumber);
            case DialogResult.Abort:
              IsCancelpress = true;
              StopAllCloningTaskNow = true;
              // Later write failures skip the dialog and are only counted.
              _isAbrotPressInDestinationCloning = true;
              break;
            default:
              _destinationBadSector++;
              break;
          }
        }
        else _destinationBadSector++;
      }
      else
      {
        try
        {
          ReconnectDestination();
        }
        catch (Exception exception)
        {
          Debug.Write(exception.Message);
        }
      }

      // The write is over, so a cancel's Do nothing no longer waits for it.
      IsWritingRequest = false;
      return false;
    }

    /// <summary>
    /// Disposes and reopens the destination: an image by its path, a device by "PhysicalDrive" plus
    /// its number. Partition targets also reopen the volume by drive letter and unmount both.
    /// Whole-drive targets unmount every partition letter on the destination drive, as the entry
    /// methods do before copying.
    /// </summary>
    private void ReconnectDestination()
    {
      _writeDestination.Dispose();
      if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile ||
          CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
        _writeDestination = new SectorReader(_activeDestinationDrive);
      else
      {
        _writeDestination = new SectorReader("PhysicalDrive" + _activeDestinationDrive);
        if (CProgress.State.CCloningAction == CurrentCloningAction.PartitionToPartition ||
            CProgress.State.CCloningAction == CurrentCloningAction.FileToPartition)
        {
          _destinationVolume.Dispose();
          // The letter is the first character of the partition name. Example: "E (Data)" becomes
          // "E:".
          _destinationVolume = new SectorReader(CProgress.DestinationPartitionInformation.CureentPartitionName.
                                                  Substring(0, 1).TrimEnd() + ":");
            _writeDestination.UnmountDevice(_writeDestination.HDevice);
          _destinationVolume.UnmountDevice(_destinationVolume.HDevice);
        }
        else if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive ||
                 CProgress.State.CCloningAction == CurrentCloningAction.FileToFile ||
                 CProgress.State.CCloningAction == CurrentCloningAction.FileToDrive ||
                 CProgress.State.CCloningAction == CurrentCloningAction.DriveToPartition)
        {
          ArrayList driveAllPartition = ParentWizard.MirrorImage.GetPartitionOfDrive(CProgress.DestinationDriveInfo.Index);
          if (driveAllPartition.Count > 0)
          {
            _destinationVolumes = new SectorReader[driveAllPartition.Count];
            for (int index = 0; index < _destinationVolumes.Length; index++)
            {
                _destinationVolumes[index] = new SectorReader(driveAllPartition[index] + ":");
                _destinationVolumes[index].UnmountDevice(_destinationVolumes[index].HDevice);
            }
          }
        }
      }
    }
    /// <summary>
    /// Called when a read returns nothing and always returns false. While probing, and with the
    /// source alive, a pair not yet recorded gets a zero sector written in its place and is added
    /// to BadSectorInfo. That sets _isConfrormBadSector and raises both counters. A failed whole
    /// block outside probing only checks whether the source is still there; the caller then probes
    /// the block one sector at a time.
    /// </summary>
    private bool BadSectorFoundWhileCloning(long destinationSectorNumber, long sourceSectorNumber)
    {
      if (_isBadArarCloinginProgress)
      {
        // Cleared first, so callers count the sector toward a jump only when it is recorded below.
        _isConfrormBadSector = false;
        if (!IsDriveDead())
        {
          if (!IsAlreadyInBadSectorArray(sourceSectorNumber, destinationSectorNumber))
          {
            if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile ||
                CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
            {
              // A zero sector is written in place of the unreadable one, so the destination never
              // keeps stale data at that position.
              SourceBuffer = new byte[512];
              SourceBuffer.Initialize();
              PerformNormalCloning(destinationSectorNumber, 1, sourceSectorNumber);
            }
            else
            {
              SourceBuffer = new byte[512];
              SourceBuffer.Initialize();
              PerformNormalCloning(destinationSectorNumber, 1, sourceSectorNumber);
            }
            _isConfrormBadSector = true;
            ShowLogReport(sourceSectorNumber, destinationSectorNumber, "Skip Bad Sector", CProgress.State.CNormalCloneType.CurrentMode);
            var tempObject = new GetBadSectorInformation
                               {SourceSectorNumber = sourceSectorNumber, DestinationSectorNumber = destinationSectorNumber};
            CloningInformation.BadSectorInfo.Add(tempObject);
            CProgress.State.NumberOfSectorNotClone++;
            _tempSectorCheck++;
          }
          else
          {
            Debug.Write("again found");
          }
        }
      }
      else
      {
        IsDriveDead();
      }

      return false;
    }
   
    /// <summary>
    /// Records a skipped area of jumpSize sectors starting at the current positions in the
    /// direction of travel, and moves both positions past it. Example: going forward at 50,000 with
    /// a jump of 2,097,152 records 50,000 to 2,147,152 and moves to 2,147,152. Going backward at
    /// 80,000 with 1,000 records 79,000 to 80,000. Nothing is recorded while the destination is
    /// marked dead.
    /// </summary>
    private void SetShowDestinationMove(long jumpSize, ref long sourceSectorNumber,
                                        ref long destinationSectorNumber, CMode currentClonType,
                                        CloningCycle currentCloningCycle)
    {
      if (_isDestinationDead)
        return;
      var getJumpInformation = new GetJumpInformation();
      // First-pass areas are later cloned as JumpInProgress. Areas found during that phase are
      // split at the middle under the Repair main type, and split-area areas stay split.
      if (currentCloningCycle == CloningCycle.HeadTail)
        getJumpInformation.CurrentCloneCycle = CloningCycle.HeadTail;
      else if (currentCloningCycle == CloningCycle.FirstCycleClone)
        getJumpInformation.CurrentCloneCycle = CloningCycle.JumpInProgress;
      else if (currentCloningCycle == CloningCycle.JumpInProgress &&
               CProgress.State.MainCloneType.CurrentType == CType.Repair)
        getJumpInformation.CurrentCloneCycle = CloningCycle.HeadTail;
      else
        getJumpInformation.CurrentCloneCycle = CloningCycle.JumpInProgress;

      // The area stores the opposite direction because it will be cloned from its far side.
      if (currentClonType == CMode.Forward)
        getJumpInformation.CurrentCloneType.CurrentMode = CMode.Backward;
      else if (currentClonType == CMode.Backward)
        getJumpInformation.CurrentCloneType.CurrentMode = CMode.Forward;
      getJumpInformation.CurrentCloneType.CurrentType = CProgress.State.CNormalCloneType.CurrentType;

      getJumpInformation.TotalNumberOfSectorClone = jumpSize;
      if (currentClonType == CMode.Backward)
      {
        getJumpInformation.SourceEndingSector = sourceSectorNumber;
        getJumpInformation.DestinationEndingSector = destinationSectorNumber;
        sourceSectorNumber = sourceSectorNumber - jumpSize;
        destinationSectorNumber = destinationSectorNumber - jumpSize;
        getJumpInformation.SourceSatringSector = sourceSectorNumber;
        getJumpInformation.DestinationSatringSector = destinationSectorNumber;
        ShowLogReport(getJumpInformation.SourceSatringSector, getJumpInformation.DestinationSatringSector,
                      "5 Bad Sector Found, take Jump " + getJumpInformation.SourceSatringSector + " - " +
                      getJumpInformation.SourceEndingSector, currentClonType);
      }
      else if (currentClonType == CMode.Forward)
      {
        getJumpInformation.SourceSatringSector = sourceSectorNumber;
        getJumpInformation.DestinationSatringSector = destinationSectorNumber;
        sourceSectorNumber = sourceSectorNumber + jumpSize;
        destinationSectorNumber = destinationSectorNumber + jumpSize;
        getJumpInformation.SourceEndingSector = sourceSectorNumber;
        getJumpInformation.DestinationEndingSector = destinationSectorNumber;
        ShowLogReport(getJumpInformation.SourceSatringSector, getJumpInformation.DestinationSatringSector,
                      "5 Bad Sector Found, take Jump " + getJumpInformation.SourceSatringSector + " - " +
                      getJumpInformation.SourceEndingSector, currentClonType);
      }
      CProgress.State.CurrentSector = sourceSectorNumber;
      // First-pass areas are appended in the order found. Areas found during the skipped-area
      // phase go just above the nearest area at or below the current index whose mode is opposite
      // to the new one. Split-area areas go to the front. The last two raise _totaljumps so the
      // current area keeps its index.
      switch (currentCloningCycle)
      {
        case CloningCycle.FirstCycleClone:

          CloningInformation.JumpInfo.Add(getJumpInformation);
          break;
        case CloningCycle.JumpInProgress:
          int temJumpCout = _totaljumps;
          if (currentClonType == CMode.Backward)
          {
            while (temJumpCout >= 0)
            {
              var tempJumpInfo = (GetJumpInformation) CloningInformation.JumpInfo[temJumpCout];
              if (tempJumpInfo.CurrentCloneType.CurrentMode == CMode.Forward)
              {


                break;
              }
              temJumpCout--;
            }
            CloningInformation.JumpInfo.Insert(temJumpCout + 1, getJumpInformation);
            
          }
          else
          {
              
            while (temJumpCout >= 0)
            {
              var tempJumpInfo = (GetJumpInformation) CloningInformation.JumpInfo[temJumpCout];
              if (tempJumpInfo.CurrentCloneType.CurrentMode == CMode.Backward)
              {

                break;
              }
              temJumpCout--;
            }
            CloningInformation.JumpInfo.Insert(temJumpCout+1, getJumpInformation);
          }
          _totaljumps++;
          break;
        case CloningCycle.HeadTail:
          CloningInformation.JumpInfo.Insert(0, getJumpInformation);
          _totaljumps++;
          break;
      }
    }
    /// <summary>
    /// Loads the lookup table, from the image being restored or from the destination image, by
    /// reading LookupTableSize from LookupTableLocation and decompressing it. Errors from the
    /// source side are swallowed and leave the current table; errors from the destination side
    /// reach the caller.
    /// </summary>
    private void GetLookupTable(bool isSource)
    {
        if (isSource)
        {
      try
            {
                _compressImageInfo = GetSortedArrayListofGivenObject(Decompress(ReadSource.ReadSector(ObjImageFileStr.LookupTableLocation, ObjImageFileStr.LookupTableSize)), _tempCompressFileInformation);
            }
            catch { };
        }
        else
        {
          _compressImageInfo = GetSortedArrayListofGivenObject(Decompress(_writeDestination.ReadSector(ObjImageFileStr.LookupTableLocation, ObjImageFileStr.LookupTableSize)), _tempCompressFileInformation);
        }
     
        
    }

    /// <summary>
    /// Replays an image onto the destination one lookup entry at a time, in ascending source-sector
    /// order. Cloning reads the entry by _compressDataIndex, so the index moves with the loop.
    /// Going forward, a next entry of equal size moves the destination by the entry size. Otherwise
    /// the destination becomes the base plus the next entry's offset from the first one. Example:
    /// base 2,048, first sector 0, next sector 1,536 gives 3,584.
    /// </summary>
    private void RestorFileTask(long destinationStarting)
    {
      long tempDestination = destinationStarting;
      _compressDataIndex = 0;
      bool isRunForloop = true;
      long tempDestinationCout = 0;
      var tempCompressFileInformantion = (CompressFileInformation) _compressImageInfo.GetByIndex(0);
      long firstSectorNumber = tempCompressFileInformantion.SectorNumber;
      for (int forloop = 0; forloop < _compressImageInfo.Values.Count; forloop++)
      {
        var currentEntry = (CompressFileInformation) _compressImageInfo.GetByIndex(forloop);
        // On resume, entries before the saved source position are skipped. The index still
        // advances so that it keeps matching the loop.
        if (CProgress.State.CCloningType == CurrentCloningType.Resume)
        {
          if (currentEntry.SectorNumber < CProgress.State.Source.Current)
          {
            _compressDataIndex++;
            continue;
          }
        }
        if (_refreshThread.ThreadState == System.Threading.ThreadState.Aborted)
        {
          _refreshThread = new Thread(UpdateGui) { IsBackground = true };
          _refreshThread.Start();
        }
        CompressFileInformation tempCompFileInfoLast;
        // Only the first processed entry fixes the starting destination. Backward runs count down
        // from the range end minus that entry's size, with one sector more when the image was
        // written backward.
        if (isRunForloop)
        {
          
          if (CProgress.State.CCloningType == CurrentCloningType.Resume)
          {
            tempDestination = CProgress.State.Destination.Current;
            if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Backward)
            {
              tempCompFileInfoLast = (CompressFileInformation) _compressImageInfo.GetByIndex(0);
              tempDestinationCout = CProgress.State.Destination.Starting + CProgress.State.Source.Ending;

              if (ObjImageFileStr.ImageCloneMode == CMode.Forward) tempDestinationCout -= tempCompFileInfoLast.NumberOfSector-1;
              else tempDestinationCout -= tempCompFileInfoLast.NumberOfSector;
            }
            else
            {
              tempDestinationCout = CProgress.State.Destination.Starting;
            }
          }
          else
          {
            if (CProgress.State.CNormalCloneType.CurrentMode ==CMode.Backward)
            {
              tempDestination = CProgress.State.Destination.Starting + CProgress.State.Source.Ending;
              tempDestination -= currentEntry.NumberOfSector;
              if (ObjImageFileStr.ImageCloneMode == CMode.Backward) tempDestination++;
            }
            else tempDestination = destinationStarting;
            tempDestinationCout = tempDestination;
          }
          isRunForloop = false;
        }
        else
        {
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Backward)
          {
            if ((_compressDataIndex - 1) >= 0)
            {
              tempCompFileInfoLast = (CompressFileInformation) _compressImageInfo.GetByIndex(_compressDataIndex - 1);
              if (currentEntry.NumberOfSector != tempCompFileInfoLast.NumberOfSector)
              {
                // When sizes differ, the destination is reset to the base plus the entry's offset
                // from the first entry. This is the same mapping as the forward case, worked out
                // from the other side.
                tempDestination -= firstSectorNumber - currentEntry.SectorNumber -
                                   (tempDestinationCout - tempDestination);

              }
              else
              {
                tempDestination -= currentEntry.NumberOfSector;
              }
            }
            else tempDestination -= currentEntry.NumberOfSector;
          }

        }
        _isWriteSucessfull = Cloning(currentEntry.SectorNumber,
                                    (uint) currentEntry.NumberOfSector, tempDestination, 500);
        if (StopAllCloningTaskNow)
          return;
        // A failed entry is tried once more with probing turned on, so a write failure now gets
        // the destination dialog instead of a silent reconnect.
        if (!_isWriteSucessfull)
        {
          if (StopAllCloningTaskNow)
            return;
          _isBadArarCloinginProgress = true;
          Cloning(currentEntry.SectorNumber, (uint) currentEntry.NumberOfSector,
                  tempDestination, 500);
          if (StopAllCloningTaskNow)
            return;
        }
        _isDestinationDead = false;

        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          return;
        if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
        {
          if ((_compressDataIndex + 1) < _compressImageInfo.Count)
          {
            tempCompFileInfoLast = (CompressFileInformation) _compressImageInfo.GetByIndex(_compressDataIndex + 1);
            if (currentEntry.SectorNumber == tempCompFileInfoLast.SectorNumber)
              continue;
            if (currentEntry.NumberOfSector != tempCompFileInfoLast.NumberOfSector)
            {
              tempDestination += tempCompFileInfoLast.SectorNumber - firstSectorNumber -
                                 (tempDestination - tempDestinationCout);

            }
            else
            {
              tempDestination += currentEntry.NumberOfSector;
            }
          }
          else tempDestination += currentEntry.NumberOfSector;
        }
        if (_isDemoLimitOver)
          return;
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          return;
        _compressDataIndex++;
      }
    }

    /// <summary>
    /// Backward run. A new run clears the counters and starts the first pass with the last full
    /// block. Example: Starting 0 and Ending 1,000,000 start at 999,488 and go down to 0. A resume
    /// continues from the stage saved in CCloningMode: the first pass from the current position,
    /// the skipped areas from the current area, or only the bad-sector retries.
    /// </summary>
    private void PerformBackwardCloning(bool isTakeJump)
    {
      CProgress.State.IsComplete = false;
      if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
      {
        CProgress.State.Destination.SectorClone = 0;
        CProgress.State.Source.SectorClone = 0;
      }
      _destinationMove = CProgress.State.Destination.Starting + CProgress.State.Source.Ending -
                         _numberOfSectorRead;
      if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
      {
        RunCurrentBackwordCloningTakNow(
          CProgress.State.Source.Starting + CProgress.State.Source.Ending - _numberOfSectorRead,
          CProgress.State.Source.Starting,
          CProgress.State.Destination.Starting + CProgress.State.Source.Ending - _numberOfSectorRead,
          CProgress.State.Destination.Starting, isTakeJump);
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
        {
          return;
        }
      }
      else
      {
        if (CProgress.State.CCloningMode == CurrentCloningMode.OneMbSector)
        {
          RunCurrentBackwordCloningTakNow(CProgress.State.Source.Current, CProgress.State.Source.Starting,
           CProgress.State.Destination.Current, CProgress.State.Destination.Starting, isTakeJump);
          
        }
        else if (CProgress.State.CCloningMode == CurrentCloningMode.OnGbJumpArea)
        {
          // Resume inside the skipped-area phase: the current area continues from the saved
          // positions, not from its boundary.
          _isJumpAreaCloneNormaly = false;
          PerformBadSectorCloningOneGbSkipValue();
          if (_isDemoLimitOver || StopAllCloningTaskNow) return;
          if (IsWriteZeroRequest)
          {
            ZeroFillOnDestination();
            return;
          }
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          {
            return;
          }
          // The stage is saved before the retries start, so a resume after this point goes
          // straight to them.
          CProgress.State.CCloningMode = CurrentCloningMode.NormalSectorByBy;
          PerformBadSectorCloning();
        
        }
        else if (CProgress.State.CCloningMode == CurrentCloningMode.NormalSectorByBy)
        {
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          {
            return;
          }
          PerformBadSectorCloning();
        }
      }
      if (StopAllCloningTaskNow)
        return;
      if (!_isDemoLimitOver && !ParentWizard.MirrorImage.IsStopCloning)
        CProgress.State.IsComplete = true;
    }

    /// <summary>
    /// Runs the whole backward sequence, unless the source is an image, which is replayed through
    /// RestorFileTask instead. For devices: the first pass, then the skipped areas, then the
    /// bad-sector retries. CCloningMode is updated before each stage so a resume picks up at the
    /// right one. If a pass returns false, a zero-fill request is carried out.
    /// </summary>
    private void RunCurrentBackwordCloningTakNow(long sourceStarting, long sourceEnding, long destinationStarting,
                                                 long destinationEnding, bool isJumpTaken)
    {
      CProgress.State.CCloneCycle = CloningCycle.FirstCycleClone;
      if (CProgress.State.CCloningAction == CurrentCloningAction.FileToDrive ||
          CProgress.State.CCloningAction == CurrentCloningAction.FileToPartition ||
          CProgress.State.CCloningAction == CurrentCloningAction.FileToFile)
      {
        RestorFileTask(destinationStarting);
        if (IsWriteZeroRequest)
        {
          ZeroFillOnDestination();
        }
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
        {
          return;
        }
      }
      else
      {
        // A false result means a stop, zero-fill or limit flag ended the pass early. True means
        // the range was finished or a jump was taken.
        if (!BackwardCloning(sourceStarting,
                             sourceEnding, destinationStarting,
                             destinationEnding, isJumpTaken, FirtCycleJumpSize, 5))
        {
          if (IsWriteZeroRequest)
          {
            ZeroFillOnDestination();
          }
          if (StopAllCloningTaskNow || _isDemoLimitOver || IsWriteZeroRequest )
          {
            return;
          }
        }
        else
        {
            if (!_isDemoLimitOver)
            {
                _totaljumps = CloningInformation.JumpInfo.Count - 1;
                CProgress.State.CCloningMode = CurrentCloningMode.OnGbJumpArea;
                if (StopAllCloningTaskNow || _isDemoLimitOver)
                {
                    return;
                }
                if (IsWriteZeroRequest)
                {
                    ZeroFillOnDestination();
                    return;
                }
                PerformBadSectorCloningOneGbSkipValue();
                if (IsWriteZeroRequest)
                {
                    ZeroFillOnDestination();
                    return;
                }
                if (StopAllCloningTaskNow || _isDemoLimitOver || IsWriteZeroRequest)
                {
                    return;
                }
                CProgress.State.CCloningMode = CurrentCloningMode.NormalSectorByBy;
                PerformBadSectorCloning();
            }
            if (!_isDemoLimitOver && !ParentWizard.MirrorImage.IsStopCloning)
                CProgress.State.IsComplete = true;
        }
      }
    }

    /// <summary>
    /// Copies from sourceStarting down to sourceEnding in blocks, probing any block that fails,
    /// then copies the leftover sectors below the last full block. It returns true when the range
    /// is done or a jump was taken, and false when a flag stopped it, except that the limit flag at
    /// the loop top returns true.
    /// </summary>
    private bool BackwardCloning(long sourceStarting, long sourceEnding, long destinationStarting, long destinationEnding, bool isJumpTaken, long jumpSize, int badSectorJumpRange)
    {

      long tempCount = sourceStarting;
      long tempDestinationMove = destinationStarting;
      bool isPerformJump = false;
      bool isWriteZeroCalled = false;
      _isLastCloneBadArea = false;

      // Runs while another full block fits above sourceEnding. The block at tempCount is not yet
      // copied when the loop ends.
      while (tempCount - _numberOfSectorRead > sourceEnding)
      {
        isWriteZeroCalled = true;
        if (_refreshThread.ThreadState == System.Threading.ThreadState.Aborted)
        {
          _refreshThread = new Thread(UpdateGui) { IsBackground = true };
          _refreshThread.Start();
        }
        if (_isDemoLimitOver)
          return true;
        if (_numberOfSectorRead == 512)
        {
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return false;
          if (_isDemoLimitOver)
            return false;
          // With full blocks the boundaries passed on are one block higher, matching how
          // BackwardTask recognizes the first block of the range.
          if (!BackwardTask(sourceStarting + _numberOfSectorRead,
                       sourceEnding,
                       destinationStarting + _numberOfSectorRead,
                       destinationEnding, isJumpTaken, jumpSize, badSectorJumpRange,
                       ref tempCount, ref tempDestinationMove, out isPerformJump))
            return false;
        }
        else
        {
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return false;
          if (_isDemoLimitOver)
            return false;
          if (!BackwardTask(sourceStarting,
                       sourceEnding,
                       destinationStarting,
                       destinationEnding, isJumpTaken, jumpSize, badSectorJumpRange,
                       ref tempCount, ref tempDestinationMove, out isPerformJump))
            return false;
        
        }
      }
      

      // Works out the uncopied part. Example: range 0 to 1,000,000 starting at 999,488 leaves
      // tempCount at 64 when the loop ends. Adding one block in the first pass gives 576 sectors,
      // from 0 up to the last copied block at 576.
      if (tempCount != sourceEnding)
      {
        if (isWriteZeroCalled && CProgress.State.CCloneCycle == CloningCycle.FirstCycleClone)
          tempCount += _numberOfSectorRead;
        else if (isWriteZeroCalled) tempCount += _numberOfSectorRead - 1;
        if (!isWriteZeroCalled && _numberOfSectorRead == 512) tempCount += _numberOfSectorRead;
        long remainingSector = tempCount - sourceEnding;
        if (remainingSector < 0) return true;
        int tempSectorCounter = 0;
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          return false;
        // The leftover is first tried in one read; only if that fails is it read sector by sector
        // from the top down.
        if (!Cloning(sourceEnding, (uint)remainingSector, destinationEnding, 250))
        {
          if (StopAllCloningTaskNow)
            return false;
          _isBadArarCloinginProgress = true;
          for (long sectorNumber = sourceEnding + remainingSector,
                    tempDestinationNumber = destinationEnding + remainingSector;
               sectorNumber >= sourceEnding; sectorNumber--, tempDestinationNumber--)
          {

            if (!Cloning(sectorNumber, 1, tempDestinationNumber, 250))
            {
              if (_isDemoLimitOver)
                return false;
              if (StopAllCloningTaskNow)
                return false;
              if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
                return false;
              if (_isConfrormBadSector) tempSectorCounter++;
              // After five newly recorded bad sectors, with more than five sectors left, the rest
              // of the leftover down to sourceEnding becomes a skipped area and the range counts
              // as done.
              if (isJumpTaken && tempSectorCounter == 5 && (sectorNumber - sourceEnding) > 5)
              {

                SetShowDestinationMove((sectorNumber - sourceEnding), ref sectorNumber,
                                        ref tempDestinationNumber, CMode.Backward,
                                        CProgress.State.CCloneCycle);
                return true;
              }
            }
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return false;
          }
          _isBadArarCloinginProgress = false;
        }

      }
      return true;

    }

    /// <summary>
    /// Copies the block at tempCount; on success both positions move down one block. On failure
    /// probing starts at the block's top sector, tempCount + block - 1. Example: a failed block at
    /// 10,240 is probed from 10,751 downward. The first block of the range is an exception and uses
    /// the shifted start value.
    /// </summary>
    private bool BackwardTask(long sourceStarting, long sourceEnding, long destinationStarting, long destinationEnding,
                              bool isJumpTaken, long jumpSize, int badSectorJumpRange, ref long tempCount, ref long tempDestinationMove, out bool isPerformJump)
    {
      _isBadArarCloinginProgress = false;
      isPerformJump = false;
      _isWriteSucessfull = Cloning(tempCount, _numberOfSectorRead,
                                  tempDestinationMove, 500);
      if (StopAllCloningTaskNow)
        return false;
      if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
      {
        return false;
      }

      if (!_isWriteSucessfull)
      {
        // Cases for a failure in the first block of the range: probing starts from the start value
        // handed in, not from inside the block.
        if (tempCount + _numberOfSectorRead == sourceStarting && !_isLastCloneBadArea)
        {
          
            
            tempCount =  sourceStarting;
            tempDestinationMove = destinationStarting;
        }
        else if (tempCount == sourceStarting)
        {
          tempCount = sourceStarting;
          tempDestinationMove = destinationStarting;

        }
        else if (tempCount + _numberOfSectorRead == sourceStarting)
        {
          tempCount = sourceStarting;
          tempDestinationMove = destinationStarting;
        }
        else
        {
          tempCount += _numberOfSectorRead - 1;
          tempDestinationMove += _numberOfSectorRead - 1;
        }
        if (!BackwardCloningBadSectorAction(ref tempCount, ref tempDestinationMove,
                                            sourceStarting,
                                            sourceEnding,
                                            destinationEnding, badSectorJumpRange,
                                            jumpSize, isJumpTaken, out isPerformJump))
        {

          return false;
        }
      }
      else  
      {
        _isLastCloneBadArea = false;
        _isBadArarCloinginProgress = false;
        tempDestinationMove -= _numberOfSectorRead;
        tempCount -= _numberOfSectorRead;
      }

      return true;


    }
    /// <summary>
    /// Probes downward one sector at a time over block + 88 sectors, which is 600 for 512-sector
    /// blocks, or down to the range end if that is nearer. Each newly recorded bad sector counts
    /// toward badSectorJumpRange. At the threshold, with jumps enabled, the area below becomes a
    /// skipped area and the method returns with isPerformJump set. Otherwise both positions end one
    /// block below the probed window.
    /// </summary>
    private bool BackwardCloningBadSectorAction(ref long currentSourceSectorNumber, ref long currentDestinationSectorNumber, long soruceStartingSector,
                                                long soruceEndSector,
                                                long destinationEndingSector, int badSectorJumpRange, long jumpSize, bool isJumpTaken, out bool isPerformJump)
    {

      _isBadArarCloinginProgress = true;
      isPerformJump = false;
      int readSectorCount = 0;
      int successfulClone = 0;
      _tempSectorCheck = 0;
      _isLastCloneBadArea = true;
      long startingBadArea = 0;
      long destinationSector = currentDestinationSectorNumber;

      long probeEndSector;
      // Example: a probe from 10,751 with 512-sector blocks goes down to 10,151, and the next
      // block then starts at 9,639.
      if (currentSourceSectorNumber - (_numberOfSectorRead + 88) < soruceEndSector)
        probeEndSector = soruceEndSector;
      else probeEndSector = currentSourceSectorNumber - (_numberOfSectorRead + 88);

      for (long bsector = currentSourceSectorNumber;
           (bsector >= probeEndSector); bsector--)
      {
        // The counters are reset every 100 probed sectors, so only bad sectors close together
        // trigger a jump.
        if (readSectorCount%100 == 0)
        {
          _tempSectorCheck = 0;
          successfulClone = 0;
        }
        // A sector is read unless jumps are on and the threshold is already passed, with a jump of
        // 64 or more that stays inside the range. A dead source also stops reads. Skipped sectors
        // only check the stop flags.
        if ((!isJumpTaken || _tempSectorCheck <= badSectorJumpRange || jumpSize < 64 ||
             soruceStartingSector > currentSourceSectorNumber - jumpSize) &&
            !_driveDeadFound)
        {
          if (!Cloning(bsector, 1, destinationSector, 500))
          {
            if (StopAllCloningTaskNow)
              return false;
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return false;
            if (_isConfrormBadSector)
            {
              // Bad sectors within five of the cluster's first sector count as one cluster; one
              // further away starts a new cluster.
              if (startingBadArea == 0)
              {
                startingBadArea = bsector;
                successfulClone = 0;
              }
              else if (startingBadArea - bsector > 5)
              {
                startingBadArea = bsector;
                successfulClone = 0;
              }
              else if (startingBadArea - bsector == 4 && jumpSize>5 && successfulClone == 0)
              {
                _tempSectorCheck = badSectorJumpRange;
              }
            }
          }
          else
          {
            successfulClone++;
          }
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return false;

          if (_isDemoLimitOver)
            return true;
          if (_tempSectorCheck == badSectorJumpRange && isJumpTaken)
          {
            // After the first pass the jump covers everything down to the range end. In the first
            // pass the jump is only cut when it would go past that end.
            if (CProgress.State.CCloneCycle != CloningCycle.FirstCycleClone)
            {
              jumpSize = bsector - soruceEndSector;
            }
            else if ((bsector - jumpSize) < soruceEndSector)
            {
              jumpSize = bsector - soruceEndSector;
            }
            // A jump of five sectors or fewer is not worth recording; the check counter is cleared
            // and probing goes on.
            if ( jumpSize > 5)
            {
              currentDestinationSectorNumber = TakeJump(out currentSourceSectorNumber, bsector, jumpSize,
                                                        destinationSector,
                                                        CProgress.State.CCloneCycle, CMode.Backward);
              isPerformJump = true;
              return true;
            }
            _tempSectorCheck = 0;
          }
          destinationSector--;
        }
        else
        {
          if (
            StopAllCloningTaskNow ||
            IsWriteZeroRequest ||
            _isDemoLimitOver)
          {
            _destinationMove = currentDestinationSectorNumber;
            return false;
          }
        }
        readSectorCount++;
      }
      // The positions land below the probed window, and the extra block subtracted makes the next
      // BackwardTask block end where the window ended.
      if (currentSourceSectorNumber - (_numberOfSectorRead + 88) < soruceEndSector)
      {
        currentSourceSectorNumber = soruceEndSector;
        currentDestinationSectorNumber = destinationEndingSector;
      }
      else
      {
        currentSourceSectorNumber = probeEndSector;
        currentDestinationSectorNumber = currentDestinationSectorNumber - (_numberOfSectorRead + 88);
      }
      currentSourceSectorNumber = currentSourceSectorNumber - _numberOfSectorRead;
      currentDestinationSectorNumber = currentDestinationSectorNumber - _numberOfSectorRead;
      _isBadArarCloinginProgress = false;
      return true;
    }

    /// <summary>
    /// Thin wrapper: records the area through SetShowDestinationMove and returns the moved
    /// destination, with the moved source as out value.
    /// </summary>
    private long TakeJump(out long currentSourceSectorNumber,
                          long currentSectorNumber, long jumpSize, long tempDestinationMove, CloningCycle currentCloningCycle,
        CMode currentClonType)
    {

      SetShowDestinationMove(jumpSize, ref  currentSectorNumber,
                             ref tempDestinationMove, currentClonType, currentCloningCycle);
      currentSourceSectorNumber = currentSectorNumber;
      long destinationSectorNumber = tempDestinationMove;
      return destinationSectorNumber;
    }

    /// <summary>
    /// Forward twin of PerformBackwardCloning. A new run clears the counters and clones from
    /// Starting up to Starting + Ending with jumps of FirtCycleJumpSize. A resume continues at the
    /// stage saved in CCloningMode.
    /// </summary>
    private void PerformForwardCloning(bool isTakeJump)
    {
      CProgress.State.IsComplete = false;
      _destinationMove = CProgress.State.Destination.Starting;


      if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
      {
        CProgress.State.Destination.SectorClone = 0;
        CProgress.State.Source.SectorClone = 0;
      }

      if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
      {
        RunCurrentForwardCloningTakNow(CProgress.State.Source.Starting,
            CProgress.State.Source.Starting + CProgress.State.Source.Ending,
            CProgress.State.Destination.Starting, isTakeJump, FirtCycleJumpSize, 5);
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
        {
          return;
        }
      }
      else 
      {
          

        if (CProgress.State.CCloningMode == CurrentCloningMode.OneMbSector)
        {
          RunCurrentForwardCloningTakNow(CProgress.State.Source.Current,
              CProgress.State.Source.Starting + CProgress.State.Source.Ending,
              CProgress.State.Destination.Current,
           isTakeJump, FirtCycleJumpSize, 5);
        }
        else if (CProgress.State.CCloningMode == CurrentCloningMode.OnGbJumpArea)
        {
          // Resume inside the skipped-area phase continues the current area from the saved
          // positions.
          _isJumpAreaCloneNormaly = false;
          PerformBadSectorCloningOneGbSkipValue();
          if (IsWriteZeroRequest)
          {
            ZeroFillOnDestination();
            return;
          }
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          {
            return;
          }
          CProgress.State.CCloningMode = CurrentCloningMode.NormalSectorByBy;
          PerformBadSectorCloning();

        }
        else if (CProgress.State.CCloningMode == CurrentCloningMode.NormalSectorByBy)
        {
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          {
            return;
          }
          PerformBadSectorCloning();
        }
      }
      if (_isDemoLimitOver) return;
      if (StopAllCloningTaskNow)
        return;
      if (!_isDemoLimitOver && !ParentWizard.MirrorImage.IsStopCloning)
        CProgress.State.IsComplete = true;
    }
    /// <summary>
    /// Marks the first pass as the current stage, then runs first pass, skipped areas and
    /// bad-sector retries in that order. Each stage is stored in CCloningMode before it starts.
    /// Image sources are replayed through RestorFileTask instead, and a zero-fill request is then
    /// carried out as for devices.
    /// </summary>
    private void RunCurrentForwardCloningTakNow(long sourceStarting, long soruceEnding, long destinationStarting, 
        bool isJumptaken, int jumpSize, int jumpCount)
    {
        CProgress.State.CCloningMode = CurrentCloningMode.OneMbSector;

        CProgress.State.CCloneCycle = CloningCycle.FirstCycleClone;
      if (CProgress.State.CCloningAction == CurrentCloningAction.FileToDrive ||
          CProgress.State.CCloningAction == CurrentCloningAction.FileToPartition ||
          CProgress.State.CCloningAction == CurrentCloningAction.FileToFile)
      {
        RestorFileTask(destinationStarting);
        if (IsWriteZeroRequest)
        {
          ZeroFillOnDestination();
        }
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
        {
          return;
        }
      }
      else
      {
        // False means a flag ended the pass; a zero-fill request is then carried out before
        // returning.
        if (!ForwaredCloning(sourceStarting,
                             soruceEnding, destinationStarting,
                             isJumptaken, jumpSize, jumpCount))
        {
          if (IsWriteZeroRequest)
          {
            ZeroFillOnDestination();
          }
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          {
            return;
          }
        }

        else
        {
            if (!_isDemoLimitOver)
            {
                _totaljumps = CloningInformation.JumpInfo.Count - 1;
                CProgress.State.CCloningMode = CurrentCloningMode.OnGbJumpArea;
                PerformBadSectorCloningOneGbSkipValue();
                if (StopAllCloningTaskNow || _isDemoLimitOver)
                {
                    return;
                }
                if (IsWriteZeroRequest)
                {
                    ZeroFillOnDestination();
                }
                else
                {
                    if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
                    {
                        return;
                    }
                    CProgress.State.CCloningMode = CurrentCloningMode.NormalSectorByBy;
                    if (!IsWriteZeroRequest) PerformBadSectorCloning();
                }
            }
        }
      }
    }

    /// <summary>
    /// Copies from sourceStarting up to sourceEnding in blocks, probing failures, then copies the
    /// leftover in one read. If that read fails, the leftover is read sector by sector, and five
    /// newly recorded bad sectors with more than five left make the rest a skipped area. Example: 0
    /// to 1,000,000 in 512-sector blocks stops at 999,936 and leaves 64 sectors.
    /// </summary>
    private bool ForwaredCloning(long sourceStarting, long sourceEnding, long destinationStarting,
      bool isJumpTaken, long jumpSize, int badSectorJumpRange)
    {
      bool isPerformJump;
      long tempCount = sourceStarting;
      long tempDestinationMove = destinationStarting;

      // A block is copied only while it ends at or before sourceEnding, so full blocks never cross
      // the range end.
      while (tempCount + _numberOfSectorRead <= sourceEnding)
      {
        if (_refreshThread.ThreadState == System.Threading.ThreadState.Aborted)
        {
          _refreshThread = new Thread(UpdateGui) { IsBackground = true };
            _refreshThread.Start();
        }
        else if (_refreshThread.ThreadState == System.Threading.ThreadState.Stopped)
        {
          _refreshThread.Start();
        }
        if (_isDemoLimitOver) return true;
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          return false;
        _isBadArarCloinginProgress = false;
   
        if (!ForwardTask(sourceEnding, isJumpTaken, jumpSize, badSectorJumpRange,
         ref tempCount, ref tempDestinationMove, out isPerformJump)) return false;
      }
      if (sourceEnding > tempCount)
      {
          
         
          int remainingSectorNumber;
          if (CProgress.State.CCloneCycle == CloningCycle.FirstCycleClone)
               remainingSectorNumber = (int)(sourceEnding - tempCount);
          else remainingSectorNumber = (int)(sourceEnding - tempCount);

          if (remainingSectorNumber < 0) return true;
          int tempSectorCounter = 0;
        long sourceCounter = tempCount;
        long destinationCounter = tempDestinationMove;
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          return false;
        if (!Cloning(sourceCounter, (uint) remainingSectorNumber, destinationCounter, 250))
        {
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return false;
          _isBadArarCloinginProgress = true;
          // ReClone
          for (int reclonecount = 0; reclonecount <= remainingSectorNumber; sourceCounter++, destinationCounter++,reclonecount++)
          {

            if (!Cloning(sourceCounter, 1,
                              destinationCounter, 250))
            {
                if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
                    return false;
              if (_isConfrormBadSector) tempSectorCounter++;
              if (isJumpTaken && tempSectorCounter == 5 && (sourceEnding - sourceCounter) > 5)
              {
                  SetShowDestinationMove((sourceEnding - sourceCounter), ref sourceCounter,
                                       ref destinationCounter, CMode.Forward,
                                       CProgress.State.CCloneCycle);
                return true;
              }
            }

            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return false;
          }
          _isBadArarCloinginProgress = false;
        }
      }
      return true;
    }
    /// <summary>
    /// Copies the block at tempCount; on success both positions move up one block, and on failure
    /// the block is probed sector by sector.
    /// </summary>
    private bool ForwardTask(long sourceEnding, bool isJumpTaken, long jumpSize, int badSectorJumpRange,
     ref long tempCount, ref long tempDestinationMove, out bool isPerformJump)
    {
      isPerformJump = false;
      _isWriteSucessfull = false;
      _isWriteSucessfull = Cloning(tempCount, _numberOfSectorRead,
                                      tempDestinationMove, 500);
      if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
        return false;
      if (_isDemoLimitOver)
        return true;
      if (!_isWriteSucessfull)
      {
        _isBadArarCloinginProgress = true;
        if (!ForwardCloningBadSectorAction(ref tempCount, ref tempDestinationMove,
                                      sourceEnding, badSectorJumpRange,
                                      jumpSize, isJumpTaken, out isPerformJump))
                return false;
      }
      else
      {
        _isBadArarCloinginProgress = false;
        tempDestinationMove += _numberOfSectorRead;
        tempCount += _numberOfSectorRead;
      }
      return true;
    }
    /// <summary>
    /// Probes upward one sector at a time from the failed block's start over block + 88 sectors
    /// inclusive, or up to the range end if nearer. It counts newly recorded bad sectors and jumps
    /// at the threshold. Otherwise it moves both positions just past the window. Example: a failure
    /// at 20,480 probes 20,480 to 21,080, and the next block starts at 21,081.
    /// </summary>
    private bool ForwardCloningBadSectorAction(ref long currentSourceSectorNumber, ref long currentDestinationSectorNumber,
                                          long soruceEndSector, int badSectorJumpRange, long jumpSize, 
                                          bool isJumpTaken, out bool isPerformJump)
    {
      _tempSectorCheck = 0;
      isPerformJump = false;
      int readSectorCount = 0;
      int successfulClone = 0;
      long startingBadArea = 0;
      _isBadArarCloinginProgress = true;
      long destinationSector = currentDestinationSectorNumber;

      long probeEndSector;
      if (currentSourceSectorNumber + (_numberOfSectorRead + 88) < soruceEndSector)
        probeEndSector = currentSourceSectorNumber + _numberOfSectorRead + 88;
      else probeEndSector = currentSourceSectorNumber + (soruceEndSector - currentSourceSectorNumber);

      for (long bsector = currentSourceSectorNumber; bsector <= (probeEndSector); bsector++)
      {
        if (readSectorCount % 100 == 0)
        {
          _tempSectorCheck = 0;
          successfulClone = 0;
        }
        // Unlike the backward probe, the only things that stop reads here are a passed threshold
        // with jumps on and a dead source.
        if ((!isJumpTaken || _tempSectorCheck <= badSectorJumpRange) && !_driveDeadFound)
        {
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
                return false;
            if (_isDemoLimitOver)
                return false;
            if (!Cloning(bsector, 1, destinationSector, 500))
          {
            if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
              return false;
            // Sectors more than five above the cluster start begin a new cluster. A newly recorded
            // bad sector exactly four above the start, with no good read in between, forces the
            // threshold.
            if (_isConfrormBadSector)
            {
              if (startingBadArea == 0)
              {
                startingBadArea = bsector;
                successfulClone = 0;
              }
              else if (bsector - startingBadArea > 5)
              {
                startingBadArea = bsector;
                successfulClone = 0;
              }
              else if (bsector - startingBadArea == 4 && successfulClone == 0)
              {
                _tempSectorCheck = badSectorJumpRange;
              }
            }
          }
          else successfulClone++;
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
            return false;

          if (_isDemoLimitOver)
            return true;
          if (_tempSectorCheck == badSectorJumpRange && isJumpTaken)
          {
            // After the first pass the jump runs to the range end. In the first pass it is cut
            // only when it would pass that end, and jumps of five sectors or fewer are not taken.
            if (CProgress.State.CCloneCycle != CloningCycle.FirstCycleClone)
            {
              jumpSize = soruceEndSector - bsector;
            }
            if (bsector + jumpSize > soruceEndSector)
            {
              jumpSize = soruceEndSector - bsector;
            }
            if (jumpSize > 5)
            {
              currentDestinationSectorNumber = TakeJump(out currentSourceSectorNumber, bsector, jumpSize,
                                                   destinationSector,
                                                   CProgress.State.CCloneCycle, CMode.Forward);
              isPerformJump = true;
              return true;
            }
            _tempSectorCheck = 0;
          }
          destinationSector++;
        }
        else
        {
          if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
          {
            _destinationMove = currentDestinationSectorNumber;
            return false;
          }
        }
        readSectorCount++;
      }
      if (currentSourceSectorNumber + (_numberOfSectorRead + 88) < soruceEndSector)
      {
        currentSourceSectorNumber = currentSourceSectorNumber + _numberOfSectorRead + 88 + 1;
        currentDestinationSectorNumber = currentDestinationSectorNumber + _numberOfSectorRead + 88 + 1;
      }
      else
      {
        currentSourceSectorNumber = currentSourceSectorNumber + (soruceEndSector - currentSourceSectorNumber);
        currentDestinationSectorNumber = currentDestinationSectorNumber +
                                         (soruceEndSector - currentDestinationSectorNumber);
      }

      _isBadArarCloinginProgress = false;
      return true;
    }

    /// <summary>
    /// Perform the cloning of a drive (or an image file) onto a drive
    /// </summary>
    /// <param name="sourceDrive"></param>
    /// <param name="destinationDrive"></param>
    public void PerformDriveCloning(string sourceDrive, string destinationDrive)
    {
      _activeSourceDrive = sourceDrive;
      _activeDestinationDrive = destinationDrive;
      try
      {
        SetPerCloneReportGuiValue();
        if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive)
          ReadSource = new SectorReader("PhysicalDrive" + sourceDrive);
        else
        {
          ReadSource = new SectorReader(sourceDrive);
          // The image header decides whether entries are decompressed; ObjImageFileStr must have
          // been read before this call.
          CProgress.State.IsCompress = ObjImageFileStr.isCompress;
          try
          {
                           
              GetLookupTable(true);
           
          }
          catch
          {
          }
        }
        _writeDestination = new SectorReader("PhysicalDrive" + destinationDrive);
       _writeDestination.UnmountDevice(_writeDestination.HDevice);
        // Partitions are removed only for a new run over the whole range; a resume or a custom
        // range keeps the destination layout.
        if (CProgress.State.CSectorRange == CurrentSectorRange.Nomal &&
            CProgress.State.CCloningType == CurrentCloningType.Nomal)
        {
            _writeDestination.RemoveDestinationDrivePartition();
            _writeDestination.UpdateDriveInfromatin();
        }
        if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
        {
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
            ShowLogReport(CProgress.State.Source.Starting, CProgress.State.Destination.Starting, "Start Cloning Process " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
          else
            ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending, CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                          "Start Cloning Process ", CProgress.State.CNormalCloneType.CurrentMode);
        }
        else
        {
          ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                        "Cloning Process Resume " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
        }
        // Runs every stage; on return, the flags tell whether the run finished, stopped or hit the
        // limit.
        CurrentNormalCloneType();
        if (StopAllCloningTaskNow)
          return;
        if (!_isDemoLimitOver)
        {
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
          {
            ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending,
                          CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                          "Cloning task complete successfully " + DateTime.Now, _applicationMainCloningType.CurrentMode);
          }
          else
          {
            ShowLogReport(0, 0,
                          "Cloning task complete successfully  " + DateTime.Now, _applicationMainCloningType.CurrentMode);
          }

           if (!_isDemoLimitOver && !ParentWizard.MirrorImage.IsStopCloning) CProgress.State.IsComplete = true;
          _report.CommandSave(_imagePath);
        }
        else
        {
          ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                        "Cloning Stop because Demo Limit is over! " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
        }
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }
    }

    /// <summary>
    /// Entry point for partition targets. It updates the destination's partition entry from the
    /// source MBR value before cloning when the range is normal and the run is new. It unmounts the
    /// destination volume, clones, then writes the partition entry again and refreshes the drive
    /// twice. When the trial limit ended the run, chkdsk /f is started on the destination volume
    /// letter.
    /// </summary>
    public void PerformPartationCloning(string sourceDrive, string destinationDrive)
    {
      _activeSourceDrive = sourceDrive;
      _activeDestinationDrive = destinationDrive;
      SetPerCloneReportGuiValue();

      switch (CProgress.State.CCloningAction)
      {
        case CurrentCloningAction.PartitionToPartition:
          ReadSource = new SectorReader("PhysicalDrive" + sourceDrive);
          break;
        default:
          ReadSource = new SectorReader(sourceDrive);
          CProgress.State.IsCompress = ObjImageFileStr.isCompress;
          try
          {
            GetLookupTable(true);
          }
          catch
          {
          }
          break;
      }
      _writeDestination = new SectorReader("PhysicalDrive" + destinationDrive);
      if (CProgress.State.CSectorRange == CurrentSectorRange.Nomal && CProgress.State.CCloningType == CurrentCloningType.Nomal)
      {
        Write_MBR_ON_Disk.UpdateMBR.ChangeClonePartitionInfo(_writeDestination, _writeDestination,
                                               CProgress.DestinationPartitionInformation.PartitionNumber,
                                               CProgress.SourcePartitionInformation.MBRValue, SectorReader.
                                                                                                GetDriveSize(CProgress.
                                                                                                            DestinationPartitionInformation
                                                                                                            .
                                                                                                            ParentDrive));
        
      }
      if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
      {
        if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
          ShowLogReport(CProgress.State.Source.Starting, CProgress.State.Destination.Starting, "Start Cloning Process " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
        else
          ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending,
                        CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                        "Start Cloning Process ", CProgress.State.CNormalCloneType.CurrentMode);
      }
      else
      {
        ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                      "Resume Cloning Process " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
      }
      if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive)
      {
        _destinationVolume = new SectorReader(CProgress.DestinationPartitionInformation.CureentPartitionName.Substring(0, 1).TrimEnd() + ":");
        _destinationVolume.UnmountDevice(_destinationVolume.HDevice);
      }
      _destinationVolume = new SectorReader(CProgress.DestinationPartitionInformation.CureentPartitionName.Substring(0, 1).TrimEnd() + ":");
      _destinationVolume.UnmountDevice(_destinationVolume.HDevice);
      CurrentNormalCloneType();
      if (StopAllCloningTaskNow)
        return;
      if (CProgress.State.CSectorRange == CurrentSectorRange.Nomal)
      {
        try
        {
          Write_MBR_ON_Disk.UpdateMBR.ChangeClonePartitionInfo(_writeDestination, _writeDestination,
                                                 CProgress.DestinationPartitionInformation.PartitionNumber,
                                                 CProgress.SourcePartitionInformation.MBRValue,
                                                 SectorReader.GetDriveSize(
                                                   CProgress.DestinationPartitionInformation.ParentDrive));

          _writeDestination.UpdateDriveInfromatin();
          _writeDestination.UpdateDriveInfromatin();

        }
        catch (Exception ex)
        {
         Debug.Write(ex.Message);
        }
      }
      // Both handles are released before the final log, so the volume is no longer held when
      // chkdsk starts.
      _destinationVolume.Dispose();
      _writeDestination.Dispose();
      if (!_isDemoLimitOver)
      {
        
        if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
        {
          ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending,
                        CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                        "Cloning task complete successfully " + DateTime.Now, _applicationMainCloningType.CurrentMode);
        }
        else
        {
          ShowLogReport(CProgress.State.Source.Starting,
                        CProgress.State.Destination.Starting,
                        "Cloning task complete successfully " + DateTime.Now, _applicationMainCloningType.CurrentMode);
        }
            if (!_isDemoLimitOver && !ParentWizard.MirrorImage.IsStopCloning) CProgress.State.IsComplete = true;
        _report.CommandSave(_imagePath);
        
      }
      else
      {
        ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                      "Cloning Stop because Demo Limit is over! " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
      }
      if(_isDemoLimitOver)
      {
        Process process = new Process()
        {
          StartInfo = new ProcessStartInfo()
          {
            FileName = "chkdsk.exe",
            UseShellExecute = false,

            Arguments =
                                     CProgress.DestinationPartitionInformation.CureentPartitionName[0] + ":  /f"
          }
        };
        process.Start();
      }
    }

    /// <summary>
    /// Saves the report, sets up bypass buffers, then picks the direction and whether jumps are
    /// allowed. Clone and ByPass types run without jumps; Repair and Nomal types use them. Example
    /// for bypass: 16 sectors read and 48 skipped give 64-sector blocks and a 32,768-byte buffer.
    /// </summary>
    private void CurrentNormalCloneType()
    {
      SetPostCloneReportGuiValue();
      if (CProgress.State.MainCloneType.CurrentType == CType.ByPass)
      {
        _zeroArray = new byte[CProgress.State.NumberOfSectorSkip*512];
        _zeroArray.Initialize();
        _tempSourceBuffer = new byte[(CProgress.State.NumberOfSectorSkip + CProgress.State.NumberOfSectorNotClone)*512];
        _numberOfSectorRead = (uint) (CProgress.State.NumberOfSectorSkip + CProgress.State.NumberOfSectorNotClone);
      }
      if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward &&
          (CProgress.State.CNormalCloneType.CurrentType == CType.Clone ||
           CProgress.State.CNormalCloneType.CurrentType == CType.ByPass))
      {
        PerformForwardCloning(false);
        if (StopAllCloningTaskNow || IsWriteZeroRequest || _isDemoLimitOver)
        {
          return;
        }
        _isJumpCloningStart = false;
      }
      else if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Backward &&
               (CProgress.State.CNormalCloneType.CurrentType == CType.Clone ||
                CProgress.State.CNormalCloneType.CurrentType == CType.ByPass))
      {
        PerformBackwardCloning(false);
        _isJumpCloningStart = false;
      }
      else if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward &&
               (CProgress.State.CNormalCloneType.CurrentType == CType.Repair ||
                CProgress.State.CNormalCloneType.CurrentType == CType.Nomal))
      {
        PerformForwardCloning(true);
      }
      else if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Backward &&
               (CProgress.State.CNormalCloneType.CurrentType == CType.Repair ||
                CProgress.State.CNormalCloneType.CurrentType == CType.Nomal))
      {
        PerformBackwardCloning(true);
      }
    }

    /// <summary>
    /// Entry point for a drive target with a partition or image source. Both names must be
    /// non-null. It opens a physical-drive source for DriveToPartition and a path otherwise, loads
    /// the lookup table for FileToFile, and removes destination partitions on a new run before
    /// cloning.
    /// </summary>
    public void PerformPartitionCloningOnDrive(string sourceDrive, string destinationDrive)
    {
      if (sourceDrive == null) throw new ArgumentNullException("SourceDrive");
      if (destinationDrive == null) throw new ArgumentNullException("DestinationDrive");
      try
      {
        _activeSourceDrive = sourceDrive;
        _activeDestinationDrive = destinationDrive;
        SetPerCloneReportGuiValue();

        ReadSource = CProgress.State.CCloningAction == CurrentCloningAction.DriveToPartition
                       ? new SectorReader("PhysicalDrive" + sourceDrive)
                       : new SectorReader(sourceDrive);
        _writeDestination = new SectorReader("PhysicalDrive" + destinationDrive);
        try
        {

          if (CProgress.State.CCloningAction == CurrentCloningAction.FileToFile)
          {
            CProgress.State.IsCompress = ObjImageFileStr.isCompress;
              
                GetLookupTable(true);
            
          }
        }
        catch
        {
        }
        if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
        {
          _writeDestination.RemoveDestinationDrivePartition();
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
            ShowLogReport(CProgress.State.Source.Starting, CProgress.State.Destination.Starting,
                          "Start Cloning Process " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
          else
            ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending,
                          CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                          "Start Cloning Process " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
        }
        else
        {
          ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                        "Resume Cloning Process ", CProgress.State.CNormalCloneType.CurrentMode);
        }
        CurrentNormalCloneType();
        _writeDestination.Dispose();
        if (StopAllCloningTaskNow)
          return;
        if (!_isDemoLimitOver)
        {
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
          {
            ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending,
                          CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                          "Cloning task complete successfully " + DateTime.Now, _applicationMainCloningType.CurrentMode);
          }
          else
          {
            ShowLogReport(CProgress.State.Source.Starting, CProgress.State.Destination.Starting,
                          "Cloning task complete successfully " + DateTime.Now, _applicationMainCloningType.CurrentMode);
          }
                if (!_isDemoLimitOver && !ParentWizard.MirrorImage.IsStopCloning) CProgress.State.IsComplete = true;
          _report.CommandSave(_imagePath);
        }
        else
        {
          ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                        "Cloning Stop because Demo Limit is over! " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
        }
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }
    }

    /// <summary>
    /// Entry point for image targets. It writes the compression flag at sector 30 and the header at
    /// sector 0, clones, then stores the lookup table unless the form stopped the run. On a new run
    /// data starts at sector 63. A resume continues at the header's saved position and appends to
    /// the existing temporary table.
    /// </summary>
    public void PerformDriveCloningOnfile(string sourceDrive, string destinationFileName)
    {
      if (sourceDrive == null) throw new ArgumentNullException("SourceDrive");
      if (destinationFileName == null) throw new ArgumentNullException("DestinationFileName");
      _imagePath = destinationFileName;
      try
      {
        _activeSourceDrive = sourceDrive;
        _activeDestinationDrive = destinationFileName;
        ReadSource = new SectorReader("PhysicalDrive" + sourceDrive);
        _writeDestination = new SectorReader(destinationFileName);
        _writeDestination.WriteSector(30, BitConverter.GetBytes(CProgress.State.IsCompress));

        SetPerCloneReportGuiValue();
        ObjImageFileStr.SourceStartingSector = CProgress.State.Source.Starting;
        ObjImageFileStr.SourceTotalSector = CProgress.State.Source.Ending;
        StructToBuffer.StructureToByteArray(ObjImageFileStr, ref _tempImageInfo);
        _writeDestination.WriteSector(0, _tempImageInfo);
        if (CProgress.State.CCloningType == CurrentCloningType.Nomal)
        {
          // The destination range starts at sector 63 in the image, and the first block is written
          // there.
          CProgress.State.Destination.Starting = 63;
          _tempCompressFileInformation.LocationInfile = 63;
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
            ShowLogReport(CProgress.State.Source.Starting, CProgress.State.Destination.Starting, "Start Cloning Process " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
          else
            ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending,
                          CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                          "Start Cloning Process ", CProgress.State.CNormalCloneType.CurrentMode);

        }
        else
        {
          _tempCompressFileInformation = new CompressFileInformation
          {
            LocationInfile = ObjImageFileStr.CurrentPossitinInFile
          };

          ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                        "Cloning Process Resume " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
          try
          {
              // The stream position moves to the end so new records follow the ones from the
              // interrupted run.
              _lockuptablelsize = _lockupTableFile.Length;
                  _lockupTableFile.Position = _lockupTableFile.Length;
              
          }
          catch
          {
          }
        }


        CurrentNormalCloneType();
        if(!ParentWizard.MirrorImage.IsStopCloning)
        {
          SaveFileData();
        }
        // A stop returns before the temporary table is deleted, so a later resume still finds it.
        if (StopAllCloningTaskNow)
          return;
        if (!_isDemoLimitOver)
        {
          if (CProgress.State.CNormalCloneType.CurrentMode == CMode.Forward)
          {
            ShowLogReport(CProgress.State.Source.Starting + CProgress.State.Source.Ending,
                          CProgress.State.Destination.Starting + CProgress.State.Source.Ending,
                          "Cloning task complete successfully " + DateTime.Now, _applicationMainCloningType.CurrentMode);
          }
          else
          {
            ShowLogReport(0, 0,
                          "Cloning task complete successfully  " + DateTime.Now, _applicationMainCloningType.CurrentMode);
          }
            if (!_isDemoLimitOver && !ParentWizard.MirrorImage.IsStopCloning) CProgress.State.IsComplete = true;
          _report.CommandSave(_imagePath);
        }
        else
        {
          ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                        "Cloning Stop because Demo Limit is over! " + DateTime.Now, CProgress.State.CNormalCloneType.CurrentMode);
        }
        var tempFileInfo = new FileInfo(_tempLockupTablePath);
      
        tempFileInfo.Delete();
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }
    }

    // refresh at a factor of 100 ms
    private void UpdateGui()
    {
      for (;;)
      {
        try
        {
          UpdateGuiValue();
          Thread.Sleep(100);
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
      }
    }
    /// <summary>
    /// Builds every progress label from CProgress.State. Counts of zero show the full range, and
    /// sectors left are the range minus those cloned, never below zero. Example: Ending 1,000,000
    /// with 250,000 cloned shows 750,000 left. Each label has its own try block, so one failure
    /// does not stop the others.
    /// </summary>
    public void UpdateGuiValue()
    {
      try
      {
        try
        {
          _secoundTimeSpan = new TimeSpan(DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute,
                                          DateTime.Now.Second);
          _secoundTimeSpan = _secoundTimeSpan.Subtract(_firstTimeSpan);
          _secoundTimeSpan = _secoundTimeSpan.Subtract(_totalDelayTime);
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
        try
        {
          if (CProgress.State.Source.SectorClone > 0)
            LabelDelegate.AssigneText(CProgress.LabelTextSourceSectorClone,CProgress.State.Source.SectorClone.ToString());
          else LabelDelegate.AssigneText(CProgress.LabelTextSourceSectorClone,CProgress.State.Source.Ending.ToString());
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
        try
        {
          if (CProgress.State.Destination.SectorClone > 0)
            LabelDelegate.AssigneText(CProgress.LabelTextDestinationSectorClone,CProgress.State.Destination.SectorClone.ToString());
          else LabelDelegate.AssigneText(CProgress.LabelTextDestinationSectorClone,CProgress.State.Source.Ending.ToString());
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
        try
        {
          if (CProgress.State.Source.Ending - CProgress.State.Source.SectorClone > 0)
            LabelDelegate.AssigneText(CProgress.LabelTextSourceSectorLeft,(CProgress.State.Source.Ending -
                                                                    CProgress.State.Source.SectorClone).ToString());
          else
          {
              LabelDelegate.AssigneText(CProgress.LabelTextSourceSectorLeft,"0");
          }
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
        try
        {
          if (
            CProgress.State.Source.Ending - CProgress.State.Destination.SectorClone > 0)
          {
            LabelDelegate.AssigneText(CProgress.LabelTextDestinationSectorLeft,(CProgress.State.Source.Ending - CProgress.State.Destination.SectorClone).ToString());
          }
          else
          {
              LabelDelegate.AssigneText(CProgress.LabelTextDestinationSectorLeft, "0");
          }
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
        try
        {
          LabelDelegate.AssigneText(CProgress.LabelTextSourceCurrentSector, CProgress.State.Source.Current.ToString());
          LabelDelegate.AssigneText(CProgress.LabelTextDestinationCurrentSector, CProgress.State.Destination.Current.ToString());
          LabelDelegate.AssigneText(CProgress.LabelTextSourceBadSector, CProgress.State.NumberOfSectorNotClone.ToString());
          LabelDelegate.AssigneText(CProgress.LabelTextDestinationBadSector, _destinationBadSector.ToString());
          LabelDelegate.AssigneText(CProgress.LabelTextTimeTaken,_secoundTimeSpan.ToString());
          ProgerssBarDelegate.Progress(CProgress.CloingProgress,CProgress.State.TempInex);
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
        
        try
        {
          // The periodic save waits while ShowLogReport is adding an entry, so the report is not
          // saved during that update.
          if (_saveReportCounter > 500 && !_isSaveReportFile)
          {
            SetPostCloneReportGuiValue();
            _saveReportCounter = 0;
          }
          else _saveReportCounter++;
        }
        catch (Exception ex)
        {
          Debug.Write(ex.Message);
        }
      }
      catch (Exception ex)
      {
        Debug.Write(ex.Message);
      }
    }
    /// <summary>
    /// Runs once. It logs an unfinished run, saves the report, disposes both handles and aborts the
    /// refresh thread, ignoring every failure. The flag is set even when explicitCall is false.
    /// </summary>
    public void Dispose(bool explicitCall)
    {
      if (!_alreadyDisposed)
      {
        if (explicitCall)
        {
          try
          {
            if (!CProgress.State.IsComplete)
            {
              ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                            "Explicitly stopped cloning task, Cloning was not complete successfully " + DateTime.Now, 
                            CProgress.State.CNormalCloneType.CurrentMode);
              Thread.Sleep(50);
            }
            SetPostCloneReportGuiValue();
            try
            {
              _writeDestination.Dispose();
              ReadSource.Dispose();
            }
            catch
            {
            }
            try
            {
              _refreshThread.Abort();
            }
            catch (Exception)
            {
            }
          }
          catch
          {
          }
        }
      }
      _alreadyDisposed = true;
    }

    /// <summary>
    /// Logs an unfinished run, saves, releases everything through Dispose(true) and saves the
    /// report once more. An unfinished run therefore gets this entry and the one from
    /// Dispose(true).
    /// </summary>
    public void Dispose()
    {
        if (!CProgress.State.IsComplete)
        {
            ShowLogReport(CProgress.State.Source.Current, CProgress.State.Destination.Current,
                          "Cloning task is stopped", CProgress.State.CNormalCloneType.CurrentMode);
        }
      SetPostCloneReportGuiValue();
      Thread.Sleep(50);
      Dispose(true);
      _report.CommandSave(_imagePath);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Fills the report with captions and current figures, copies the state into it and saves it.
    /// Ranges print as start and start plus count: Starting 2,048 and Ending 1,000,000 give "2048 -
    /// 1002048". It is called at the start of cloning, periodically by the refresh thread, and on
    /// dispose.
    /// </summary>
    public void SetPostCloneReportGuiValue()
    {
      GeekLogRpt.SaveStae.State.RptData.label_SourceSectorRang = "Sector Range";
      GeekLogRpt.SaveStae.State.RptData.label_SourceSectorClone = "Sectors Clone";
      GeekLogRpt.SaveStae.State.RptData.label_SourceSectorLeft = "Sector Left";
      GeekLogRpt.SaveStae.State.RptData.label_SourceBadSector = "Bad Sectors";

      GeekLogRpt.SaveStae.State.RptData.label_DestinationSectorRang = "Sector Range";
      GeekLogRpt.SaveStae.State.RptData.label_DestinationSectorClone = "Sectors Clone";
      GeekLogRpt.SaveStae.State.RptData.label_DestinationSectorLeft = "Sector Left";

      GeekLogRpt.SaveStae.State.RptData.label_TextSourceSectorRang = CProgress.State.Source.Starting + " - " +
                                                (CProgress.State.Source.Starting + CProgress.State.Source.Ending);
      GeekLogRpt.SaveStae.State.RptData.label_TextSourceSectorClone = CProgress.State.Source.SectorClone.ToString();
      GeekLogRpt.SaveStae.State.RptData.label_TextSourceSectorLeft = CProgress.State.Source.Ending - CProgress.State.Source.SectorClone > 0 ? (CProgress.State.Source.Ending - CProgress.State.Source.SectorClone).ToString() : "0";
      GeekLogRpt.SaveStae.State.RptData.label_TextSourceBadSector = CProgress.State.NumberOfSectorNotClone.ToString();

      GeekLogRpt.SaveStae.State.RptData.label_TextDestinationSectorRang = CProgress.State.Destination.Starting + " - " +
                                                     (CProgress.State.Destination.Starting +
                                                      CProgress.State.Source.Ending);
      GeekLogRpt.SaveStae.State.RptData.label_TextDestinationSectorClone = CProgress.State.Destination.SectorClone.ToString();
      GeekLogRpt.SaveStae.State.RptData.label_TextDestinationSectorLeft = CProgress.State.Source.Ending - CProgress.State.Destination.SectorClone > 0 ? (CProgress.State.Source.Ending - CProgress.State.Destination.SectorClone).ToString() : "0";
      GeekLogRpt.SaveStae.State.RptData.State.IsComplete = CProgress.State.IsComplete;
      GeekLogRpt.SaveStae.State.RptData.State.Clone(CProgress.State);
      _report.CommandSave(_imagePath);
    }
    /// <summary>
    /// Chooses caption and value sets by cloning action. The first eight strings are destination
    /// then source captions, followed by destination size, title, model and serial, then the same
    /// for the source. Drive sizes go through Initiate.SetSizeOfPartation, and DriveToFile shows
    /// the source drive on both sides.
    /// </summary>
    private void SetPerCloneReportGuiValue()
    {
      if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToDrive ||
          CProgress.State.CCloningAction == CurrentCloningAction.FileToDrive)
      {
        PerCloneReportGuiValue("Drive Model:", "Serial Number:",
                     "Drive Number", "Drive Size", "DriveModel :", "Serial Number:", "Drive Number",
                     "Drive Size",
                     Initiate.SetSizeOfPartation(double.Parse(CProgress.DestinationDriveInfo.Size)),
                     "Disk# " + CProgress.DestinationDriveInfo.Index,
                     CProgress.DestinationDriveInfo.Model, CProgress.DestinationDriveInfo.SerialNumber,
                     Initiate.SetSizeOfPartation(double.Parse(CProgress.SourceDriveInfo.Size)),
                     "Disk# " + CProgress.SourceDriveInfo.Index, CProgress.SourceDriveInfo.Model,
                     CProgress.SourceDriveInfo.SerialNumber);
      }
      else if (CProgress.State.CCloningAction == CurrentCloningAction.PartitionToPartition ||
               CProgress.State.CCloningAction == CurrentCloningAction.FileToPartition)
      {
        PerCloneReportGuiValue("Parent Disk:", "Start Sector:",
                     "Partition Title:", "Partition Size:", "Parent Disk:",
                     "Start Sector:", "Partition Title:", "Partition Size:",
                     CProgress.DestinationPartitionInformation.PartitionSize+"",
                     CProgress.DestinationPartitionInformation.CureentPartitionName, "Disk# " + CProgress.DestinationPartitionInformation.ParentDrive,
                     CProgress.DestinationPartitionInformation.StartSector + "",
                     CProgress.SourcePartitionInformation.PartitionSize+"", CProgress.SourcePartitionInformation.CureentPartitionName,
                     "Disk# " + CProgress.SourcePartitionInformation.ParentDrive,
                     CProgress.SourcePartitionInformation.StartSector + "");
      }
      else if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToPartition)
      {
        PerCloneReportGuiValue("Drive Model:", "Serial Number:",
                     "Drive Number", "Drive Size", "Parent Disk:", "Start Sector:", "Partition Title:", "Partition Size:",
                     Initiate.SetSizeOfPartation(double.Parse(CProgress.DestinationDriveInfo.Size)),
                     "Disk# " + CProgress.DestinationDriveInfo.Index,
                     CProgress.DestinationDriveInfo.Model, CProgress.DestinationDriveInfo.SerialNumber,
                     Initiate.SetSizeOfPartation(CProgress.SourcePartitionInformation.SectorInPartition *
                                                      512), CProgress.SourcePartitionInformation.CureentPartitionName, "Disk# " + CProgress.SourcePartitionInformation.ParentDrive,
                     CProgress.SourcePartitionInformation.StartSector + "");

      }
      else if (CProgress.State.CCloningAction == CurrentCloningAction.FileToFile)
      {
        PerCloneReportGuiValue("Drive Model:", "Serial Number:",
                     "Drive Number", "Drive Size", "Parent Disk:", "Start Sector", "Partition Title",
                     "Partition Size:",
                     Initiate.SetSizeOfPartation(double.Parse(CProgress.DestinationDriveInfo.Size)),
                     "Disk# " + CProgress.DestinationDriveInfo.Index,
                     CProgress.DestinationDriveInfo.Model, CProgress.DestinationDriveInfo.SerialNumber,
                     CProgress.SourcePartitionInformation.PartitionSize+"", CProgress.SourcePartitionInformation.CureentPartitionName,
                     "Disk# " + CProgress.SourcePartitionInformation.ParentDrive,
                     CProgress.SourcePartitionInformation.StartSector + "");
      }
      else if (CProgress.State.CCloningAction == CurrentCloningAction.DriveToFile)
      {
        PerCloneReportGuiValue("Drive Model:", "Serial Number:",
                     "Drive Number", "Drive Size", "DriveModel :", "Serial Number:",
                     "Drive Number",
                     "Drive Size",
                     Initiate.SetSizeOfPartation(double.Parse(CProgress.SourceDriveInfo.Size)),
                     "Disk# " + CProgress.SourceDriveInfo.Index,
                     CProgress.SourceDriveInfo.Model, CProgress.SourceDriveInfo.SerialNumber,
                     Initiate.SetSizeOfPartation(double.Parse(CProgress.SourceDriveInfo.Size)),
                     "Disk# " + CProgress.SourceDriveInfo.Index, CProgress.SourceDriveInfo.Model,
                     CProgress.SourceDriveInfo.SerialNumber);
      }
      else if (CProgress.State.CCloningAction == CurrentCloningAction.PartitionToFile)
      {
        PerCloneReportGuiValue("Parent Disk:", "Start Sector", "Partition Title",
                     "Partition Size:", "Parent Disk:",
                     "Start Sector", "Partition Title", "Partition Size:",
                     Initiate.SetSizeOfPartation(CProgress.SourcePartitionInformation.SectorInPartition * 512),
                     CProgress.SourcePartitionInformation.CureentPartitionName, "Disk # " + CProgress.SourcePartitionInformation.ParentDrive,
                     CProgress.SourcePartitionInformation.StartSector + "",
                     Initiate.SetSizeOfPartation(CProgress.SourcePartitionInformation.SectorInPartition*512),
                     CProgress.SourcePartitionInformation.CureentPartitionName,
                     "Disk# " + CProgress.SourcePartitionInformation.ParentDrive,
                     CProgress.SourcePartitionInformation.StartSector + "");
      }
    }

    /// <summary>
    /// Copies the sixteen strings into the report fields; only the first one is checked for null.
    /// </summary>
    private static void PerCloneReportGuiValue(string labelDestinaitonDriveModel, string labelDestinationDriveSerialNumber,
                                 string labelDestinaitonDriveTitle, string labelDestinationDriveSize,
                                 string labelSouceDriveModel, string labelSourceDriveSerialNumber,
                                 string labelSourceDriveTitle, string labelSourceDriveSize,
                                 string textDestinationDriveSize, string textDestinationDriveTitle,
                                 string textDestinationDriveModel, string textDestinationDriveSerialNumber,
                                 string textSourceDriveSize, string textSourceDriveTitle, string textSourceDriveModel,
                                 string textSourceSerialNumber)
    {
      if (labelDestinaitonDriveModel == null) throw new ArgumentNullException("labelDestinaitonDriveModel");

      GeekLogRpt.SaveStae.State.RptData.label_DestinaitonDriveModel = labelDestinaitonDriveModel;
      GeekLogRpt.SaveStae.State.RptData.label_DestinationDriveSerialNumber = labelDestinationDriveSerialNumber;
      GeekLogRpt.SaveStae.State.RptData.label_DestinaitonDriveTitle = labelDestinaitonDriveTitle;
      GeekLogRpt.SaveStae.State.RptData.label_DestinationDriveSize = labelDestinationDriveSize;

      GeekLogRpt.SaveStae.State.RptData.label_SouceDriveModel = labelSouceDriveModel;
      GeekLogRpt.SaveStae.State.RptData.label_SourceDriveSerialNumber = labelSourceDriveSerialNumber;
      GeekLogRpt.SaveStae.State.RptData.label_SourceDriveTitle = labelSourceDriveTitle;
      GeekLogRpt.SaveStae.State.RptData.label_SourceDriveSize = labelSourceDriveSize;

      GeekLogRpt.SaveStae.State.RptData.Text_DestinationDriveSize = textDestinationDriveSize;
      GeekLogRpt.SaveStae.State.RptData.Text_DestinationDriveTitle = textDestinationDriveTitle;
      GeekLogRpt.SaveStae.State.RptData.Text_DestinationDriveModel = textDestinationDriveModel;
      GeekLogRpt.SaveStae.State.RptData.Text_DestinationDriveSerialNumber = textDestinationDriveSerialNumber;

      GeekLogRpt.SaveStae.State.RptData.Text_SourceDriveSize = textSourceDriveSize;
      GeekLogRpt.SaveStae.State.RptData.Text_SourceDriveTitle = textSourceDriveTitle;
      GeekLogRpt.SaveStae.State.RptData.Text_SourceDriveModel = textSourceDriveModel;
      GeekLogRpt.SaveStae.State.RptData.Text_SourceSerialNumber = textSourceSerialNumber;
    }

    /// <summary>
    /// Adds one row to the log list on screen and to CloningInformation.LogInfo. It restarts the
    /// refresh thread if it was aborted, and holds off the periodic save while adding. In the
    /// skipped-area phase the direction label is inverted.
    /// </summary>
    private void ShowLogReport(long sourceSectorNumber, long destinationSectorNumber, string action,
                               CMode currentNormalCloneType)
    {
      if (_refreshThread.ThreadState == System.Threading.ThreadState.Aborted)
      {
        _refreshThread = new Thread(UpdateGui) { IsBackground = true };
        _refreshThread.Start();
      }
      _isSaveReportFile = true;
      var row = new string[4];
      var reportEntry = new Reportstruct();
      row[0] = sourceSectorNumber.ToString();
      reportEntry.SourceSectorNumber = row[0];
      row[1] = destinationSectorNumber.ToString();
      reportEntry.DestinationSectorNumber = row[1];
      row[2] = action;
      reportEntry.Action = row[2];
      if (!_isJumpCloningStart)
      {
        row[3] = currentNormalCloneType == CMode.Forward ? "Forward Cloning" : "Backward Cloning";
      }
      else
      {
        row[3] = currentNormalCloneType == CMode.Forward ? "Backward Cloning" : "Forward Cloning";
      }

      reportEntry.CloneMode = row[3];
      var tempObjectSave = new SaveLongReportVal
                             {
                               soruceSectorNumber = row[0],
                               destinationSectorNumber = row[1],
                               dislayMessage = row[2],
                               currentCloningMode = row[3]
                             };


      ListViewDelegate.FillList(CProgress.LvShowCloneReprot, row);

      CloningInformation.LogInfo.Add(tempObjectSave);
      _isSaveReportFile = false;
    }
    #region Nested type: SortAccBadSectorInfo
    /// <summary>
    /// Orders bad-sector records by ascending source sector; used for forward retries.
    /// </summary>
    private class SortAccBadSectorInfo : IComparer
    {
      int IComparer.Compare(object x, object y)
      {
        var tempObjectX = (GetBadSectorInformation)x;
        var tempObjectY = (GetBadSectorInformation)y;
        if (tempObjectX.SourceSectorNumber < tempObjectY.SourceSectorNumber)
          return -1;
        if (tempObjectX.SourceSectorNumber > tempObjectY.SourceSectorNumber)
          return 1;
        return 0;
      }
    }
    #endregion

    #region Nested type: SortDecBadSectorInfo
    /// <summary>
    /// Orders bad-sector records by descending source sector; used for backward retries.
    /// </summary>
    private class SortDecBadSectorInfo : IComparer
    {
      int IComparer.Compare(object x, object y)
      {
        var tempObjectX = (GetBadSectorInformation)x;
        var tempObjectY = (GetBadSectorInformation)y;
        if (tempObjectX.SourceSectorNumber < tempObjectY.SourceSectorNumber)
          return 1;
        if (tempObjectX.SourceSectorNumber > tempObjectY.SourceSectorNumber)
          return -1;
        return 0;
      }
    }
    #endregion

    #region Nested type: ReadDriveBuffer
    /// <summary>
    /// Signature matches GetDriveData, so BeginInvoke and EndInvoke carry the out thread id.
    /// </summary>
    private delegate void ReadDriveBuffer(long tempSourceSectorNumber, uint tempNumberofSector,int iCallTime, out int iExecThread);
    #endregion

    #region  STRUCT to BYTE_ARRAY
    /// <summary>
    /// Orders lookup-table records by ascending SectorNumber.
    /// </summary>
    public class SortLookupTableValue : IComparer
    {
      int IComparer.Compare(object x, object y)
      {
        var tempObjectX = (CompressFileInformation)x;
        var tempObjectY = (CompressFileInformation)y;
        if (tempObjectX.SectorNumber == tempObjectY.SectorNumber)
          return 0;

        if (tempObjectX.SectorNumber < tempObjectY.SectorNumber)
          return -1;
        if (tempObjectX.SectorNumber > tempObjectY.SectorNumber)
          return 1;
        return 0;
      }
    }
    /// <summary>
    /// Same ascending SectorNumber order as SortLookupTableValue.
    /// </summary>
    public class SortAccLookUpTable : IComparer
    {
      int IComparer.Compare(object x, object y)
      {
        var tempObjectX = (CompressFileInformation) x;
        var tempObjectY = (CompressFileInformation) y;
        if (tempObjectX.SectorNumber == tempObjectY.SectorNumber)
          return 0;

        if (tempObjectX.SectorNumber < tempObjectY.SectorNumber)
          return -1;
        if (tempObjectX.SectorNumber > tempObjectY.SectorNumber)
          return 1;
        return 0;
      }
    }
    #endregion
   
  }
}
