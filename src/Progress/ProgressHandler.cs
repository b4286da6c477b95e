/*
 * Turns backup and restore notifications into progress state that clients can poll. The single
 * instance attaches itself to the backup service's notifier when it is built. Each Update call
 * maps the mode string to writes on a ProgressDataCollectorImpl: folder text, file text or size
 * progress. Subscribe then gives the remote progress manager two getters, one for the full state
 * and one for deltas, so clients read what the notifications wrote. When a backup or restore
 * finishes, the handler may also start a system shutdown if the GUI asked for one. Dispose
 * detaches the handler from the notifier.
 */
using System;
using System.Threading;
using DalnoVan.Backuper;
using DalnoVan.Common.NotificationConstents;
using DalnoVan.Entities.Progress;
using DalnoVan.Logging;
using DalnoVan.Known.Objects;
using DalnoVan.Interfaces;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Service.Interfaces;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Resources.Constants.Language;
using DalnoVan.Service.Communication;
using DalnoVan.Utils.System;
using ProgressData = DalnoVan.Entities.Progress.ProgressData;
using NotificationProgressData = DalnoVan.Common.NotificationConstents.ProgressData;

namespace DalnoVan.Service.Business.Progress
{
    public class ProgressHandler : Singleton<ProgressHandler>, IObserver, IDisposable
    {
        #region Fields
        
        /// <summary>
        /// The only store of progress state. Update writes to it on the notifier's thread, and the
        /// getters read it on the callers' threads, so its internal lock is what keeps the two
        /// apart.
        /// </summary>
        private readonly ProgressDataCollectorImpl dataCollector;
        private IServiceProgressManager progressManager;

        #endregion

        #region Constructor

        protected ProgressHandler()
        {
            dataCollector = new ProgressDataCollectorImpl();
            // The handler receives notifications from construction onward, even before Subscribe
            // makes its state readable.
            BackupService.Instance.Subject.Attach(this);
        }

        #endregion

        #region Interface Implementations

        #region IObserver Members

        /// <summary>
        /// The mode selects the case and the meaning of data. For most text cases data is the item
        /// name as a string; for the delete cases it is an object array or a boxed int. Any mode
        /// not listed here is ignored.
        /// </summary>
        public void Update(ISubject subject, string mode, object data)
        {
            switch (mode)
            {
                #region backup-restore started

                case NMode.Restore_Started:
                {
                    // A restore starts with blank state. Its folder text arrives later through
                    // RestoreCounting_Started or Restoring_Folder.
                    dataCollector.Clear();
                    break;
                }
                case NMode.Backup_Started:
                {
                    dataCollector.Clear();
                    // Clear runs first so that nothing from the previous job is left. The task
                    // label is then paired with data, which is cast to string, so a non-string
                    // payload throws here.
                    dataCollector.FolderText = new FileProgressText(
                        ResourceStrings.GetString("BACKUP_PERFORM_TASK"), 
                        (string)data
                    );
                    break;
                }
                case NMode.RestoreCounting_Started:
                {
                    // The label string becomes a ProgressText through that type's explicit
                    // conversion, with no item name.
                    dataCollector.FolderText = (ProgressText)ResourceStrings.GetString("RESTORECOUNTING");
                    break;
                }
                case NMode.Counting_Started:
                case NMode.Counting_Finished:
                {
                    // Counting start and end leave the state as it is; counting detail comes
                    // through Counting_File, Counting_Folder and Counting_Progress.
                    break;
                }
                case NMode.Restore_Finished:
                case NMode.Backup_Finished:
                {
                    // The state is blanked before the shutdown check, so pollers see an empty job
                    // once it ends.
                    dataCollector.Clear();
                    CheckForShutdown();
                    break;
                }
                #endregion
                #region Restoring progress

                case NMode.Restoring_File:
                {
                    dataCollector.FileText = new FileProgressText(ResourceStrings.GetString("RESTORING_RESOURCE"), (string)data);
                    break;
                }
                case NMode.Restoring_Folder:
                {
                    dataCollector.FolderText = new ProgressText(ResourceStrings.GetString("RESTORING_RESOURCE"), (string)data);
                    break;
                }
                case NMode.Restoring_Store:
                {
                    dataCollector.FileText = new FileProgressText("Restoring Exchange store", (string)data);
                    break;
                }

                #endregion

                #region Backup progress

                case NMode.Backuping_Exchange_Store:
                {
                    dataCollector.FileText = new FileProgressText("Backuping Exchange store", (string)data);
                    break;
                }
                case NMode.Backuping_Sql_Database:
                {
                    dataCollector.FileText = new FileProgressText("Backuping SQL database", (string)data);
                    break;
                }
                case NMode.Backuping_File:
                {
                    dataCollector.FileText = new FileProgressText(ResourceStrings.GetString("BACKUPING_RESOURCE"), (string)data);
                    break;
                }
                case NMode.Patching_File:
                {
                    dataCollector.FileText = new FileProgressText(ResourceStrings.GetString("PATCHING_RESOURCE"), (string)data);
                    break;
                }
                case NMode.Backuping_Folder:
                {
                    // Sets only the label, and this also blanks the file text through the
                    // FolderText setter.
                    dataCollector.FolderText = (ProgressText)ResourceStrings.GetString("BACKUPING_RESOURCE");
                    break;
                }
                case NMode.Indexing_File:
                {
                    dataCollector.FileText = new FileProgressText(ResourceStrings.GetString("INDEXING_FILE"), (string)data);
                    break;
                }
                case NMode.Zipping_File:
                {
                    dataCollector.FileText = new FileProgressText(ResourceStrings.GetString("ZIPPING_FILE"), (string)data);
                    break;
                }
                case NMode.Counting_Folder:
                case NMode.Counting_File:
                {
                    dataCollector.FileText = new FileProgressText(ResourceStrings.GetString("COUNTING_RESOURCE"), (string)data);
                    break;
                }
                case NMode.Restore_Progress:
                case NMode.Backup_Progress:
                {
                    // Uses an exact type check, so a null payload, a payload of another type or
                    // one of a derived type leaves size progress unchanged.
                    if(data != null && data.GetType() == typeof(NotificationProgressData))
                        dataCollector.SizeProgress = ProgressDTOConverter.CreateProgressDataDTO((NotificationProgressData)data);
                    break;
                }
                case NMode.Counting_Progress:
                {
                    // Casts without a check, so here data must be the notification progress type;
                    // otherwise InvalidCastException is thrown back to the notifier.
                    dataCollector.SizeProgress = ProgressDTOConverter.CreateProgressDataDTO((NotificationProgressData)data);
                    break;
                }
                case NMode.Restored_Folder:
                case NMode.Backuped_Folder:
                {
                    // Blanking the folder text also blanks the file text.
                    dataCollector.FolderText = ProgressText.Empty;
                    break;
                }
                case NMode.Restored_Store:
                case NMode.Backuped_Exchange_Store:
                case NMode.Backuped_Sql_Database:
                case NMode.Backuped_NewFile:
                case NMode.Backuped_PatchFile:
                {
                    dataCollector.FileText = FileProgressText.Empty;
                    break;
                }
                case NMode.Mapi_Item_Not_Found:
                {
                    // Only logs a warning; the progress state is not touched.
                    EventLogWriter.Write("Resource not found", LogAction.Backup, LogType.Warning, LogStep.Source, LogResult.Successful);                    
                    break;
                }
                case NMode.Backuped_Bacth:
                {
                    // These cases store fixed texts from SharedAction, so their data is not read.
                    dataCollector.FileText = SharedAction.BacthBackuped;
                    break;
                }
                case NMode.Restore_Bacth:
                {
                    dataCollector.FileText = SharedAction.BacthRestored;
                    break;
                }

                #endregion

                #region VSS

                case NMode.ShadowCopy:
                {
                    dataCollector.FileText = SharedAction.ShadowCopy;
                    break;
                }

                case NMode.PreScriptRuninng:
                {
                    dataCollector.FileText = SharedAction.PreScriptRuninng;
                    break;
                }

                case NMode.PostScriptRuninng:
                {
                    dataCollector.FileText = SharedAction.PostScriptRuninng;
                    break;
                }

                case NMode.MapNetworkSource:
                {
                    dataCollector.FileText = SharedAction.MapNetworkSource;
                    break;
                }

                case NMode.UnmapNetworkSource:
                {
                    dataCollector.FileText = SharedAction.UnmapNetworkSource;
                    break;
                }

                case NMode.VSS_Service_Start:
                {
                    dataCollector.FileText = SharedAction.VssServiceStart;
                    break;
                }

                case NMode.VSS_Snapshot_Create:
                {
                    dataCollector.FileText = SharedAction.VssSnapshotCreate;
                    break;
                }

                case NMode.VSS_Snapshot_Delete:
                {
                    dataCollector.FileText = SharedAction.VssSnapshotDelete;
                    break;
                }
                case NMode.Repatching_File:
                {
                    dataCollector.FileText = SharedAction.RePatchingFile;
                    break;
                }
                case NMode.UnzippingNotification:
                {
                    dataCollector.FileText = SharedAction.UnzippingFile;
                    break;
                }
                #endregion

                #region Remote user change composit

                case NMode.DeletingFolder:
                {
                    // Data is an array where element 0 is the name, which becomes null if it is
                    // not a string, and element 1 is the file count. Element 1 must be a boxed int
                    // for the unboxing cast to work.
                    object[] arrData = (object[]) data;
                    dataCollector.FolderText = new ProgressText(ResourceStrings.GetString("DELETING_FOLDER"), arrData[0] as string);
                    // Each delete notification replaces the whole size progress, so only
                    // TotalFiles is set and every other figure goes back to its default.
                    dataCollector.SizeProgress = new ProcessedSizeProgressData { TotalFiles = (int)arrData[1] };
                    break;
                }

                case NMode.DeletedFile:
                {
                    var arrData = (object[])data;
                    dataCollector.FileText = new FileProgressText(ResourceStrings.GetString("DELETING_FILE"), arrData[0] as string);
                    dataCollector.SizeProgress = new ProcessedSizeProgressData { TotalFiles = (int)arrData[1] };
                    break;
                }

                case NMode.DeletingMultiple:
                {
                    // The folder is set before the file text on purpose, because the FolderText
                    // setter resets the file text.
                    dataCollector.FolderText = new ProgressText(ResourceStrings.GetString("DELETING_MULTIPLE"), string.Empty);
                    dataCollector.FileText = (FileProgressText)string.Empty;
                    // Here data is the count itself as a boxed int.
                    dataCollector.SizeProgress = new ProcessedSizeProgressData { TotalFiles = (int)data };
                    break;
                }

                case NMode.DeletedTotalCount:
                {
                    dataCollector.SizeProgress = new ProcessedSizeProgressData { TotalFiles = (int)data };
                    break;
                }

                #endregion
            }
        }

        #endregion

        private static void CheckForShutdown()
        {
            // The flag is read from the GUI communication object each time a job finishes, so a
            // change made during the job takes effect.
            if(FactoryManager.Instance.ServerRemoteObjectsFatory.GuiServiceCommunication.IsShutdownChecked)
            {
                // The shutdown runs on its own thread, so Update returns to the notifier without
                // waiting for it.
                var thread = new Thread(ShutdownThreadProc) { Name = "Shutdown thread"};
                thread.Start();
            }
        }

        private static void ShutdownThreadProc()
        {
            Win32.ShutdownSystem(true);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // After this, notifications no longer reach the collector, but any getters already
            // given to the progress manager can still read the last state.
            BackupService.Instance.Subject.Detach(this);
        }

        #endregion 

        #endregion

        #region Members

        #region Private Members

        /// <summary>
        /// Must run before clients poll, because until then the progress manager has no getters
        /// from this handler.
        /// </summary>
        public void Subscribe()
        {
            progressManager = FactoryManager.Instance.ServerRemoteObjectsFatory.ProgressManager;
            progressManager.ProgressGetter = GetCurrentProgress;
            progressManager.NextProgressGetter = GetNextProgress;
        }

        private ProgressData GetCurrentProgress()
        {
            // Returns a copy and resets the delta baseline, so the next delta poll returns the
            // full state.
            return dataCollector.CurrentProgress;
        }

        private ProgressData GetNextProgress()
        {
            // Returns null when nothing changed since the last poll; otherwise only the parts that
            // changed are set.
            return dataCollector.GetNextProgressData();
        }
        #endregion

        #endregion

    }
}
