/*
 * Names the notification modes that the backup engine passes as the mode string of ISubject.Notify
 * and IObserver.Update. Each constant's value equals its field name, so observers see exactly that
 * text. Renaming a field leaves the value alone, while changing a value changes what every
 * observer receives, spelling included.
 */
namespace DalnoVan.Common.NotificationConstents
{
    /// <summary>
    /// The modes of the backup engine's notifications.
    /// </summary>
    public static class NMode
    {
        /// <summary>
        /// Start and finish of a whole backup, restore or counting pass.
        /// </summary>
        public const string Restore_Started = "Restore_Started";
        public const string Backup_Started = "Backup_Started";
        public const string RestoreCounting_Started = "RestoreCounting_Started";
        public const string Counting_Started = "Counting_Started";
        public const string Counting_Finished = "Counting_Finished";
        public const string Restore_Finished = "Restore_Finished";
        public const string Backup_Finished = "Backup_Finished";
        /// <summary>
        /// Per-item modes, sent as single files, folders, stores or databases are worked on.
        /// </summary>
        public const string Restoring_File = "Restoring_File";
        public const string Restoring_Folder = "Restoring_Folder";
        public const string Restoring_Store = "Restoring_Store";
        public const string Backuping_Exchange_Store = "Backuping_Exchange_Store";
        public const string Backuping_Sql_Database = "Backuping_Sql_Database";
        public const string Backuping_File = "Backuping_File";
        public const string Patching_File = "Patching_File";
        public const string Backuping_Folder = "Backuping_Folder";
        public const string Indexing_File = "Indexing_File";
        public const string Zipping_File = "Zipping_File";
        public const string Counting_Folder = "Counting_Folder";
        public const string Counting_File = "Counting_File";
        /// <summary>
        /// Progress modes for the three kinds of pass.
        /// </summary>
        public const string Restore_Progress = "Restore_Progress";
        public const string Backup_Progress = "Backup_Progress";
        public const string Counting_Progress = "Counting_Progress";
        /// <summary>
        /// Past-tense modes, telling that an item or batch is done.
        /// </summary>
        public const string Restored_Folder = "Restored_Folder";
        public const string Backuped_Folder = "Backuped_Folder";
        public const string Restored_Store = "Restored_Store";
        public const string Backuped_Exchange_Store = "Backuped_Exchange_Store";
        public const string Backuped_Sql_Database = "Backuped_Sql_Database";
        public const string Backuped_NewFile = "Backuped_NewFile";
        public const string Backuped_PatchFile = "Backuped_PatchFile";
        /// <summary>
        /// Mapi_Item_Not_Found is the only mode here named for a missing item rather than for a
        /// step.
        /// </summary>
        public const string Mapi_Item_Not_Found = "Mapi_Item_Not_Found";
        public const string Backuped_Bacth = "Backuped_Bacth";
        public const string Restore_Bacth = "Restore_Bacth";
        /// <summary>
        /// Surrounding steps; several share their names with the fixed lines in SharedAction.
        /// </summary>
        public const string ShadowCopy = "ShadowCopy";
        public const string PreScriptRuninng = "PreScriptRuninng";
        public const string PostScriptRuninng = "PostScriptRuninng";
        public const string MapNetworkSource = "MapNetworkSource";
        public const string UnmapNetworkSource = "UnmapNetworkSource";
        public const string VSS_Service_Start = "VSS_Service_Start";
        public const string VSS_Snapshot_Create = "VSS_Snapshot_Create";
        public const string VSS_Snapshot_Delete = "VSS_Snapshot_Delete";
        public const string Repatching_File = "Repatching_File";
        public const string UnzippingNotification = "UnzippingNotification";
        /// <summary>
        /// Modes for deleting folders and files.
        /// </summary>
        public const string DeletingFolder = "DeletingFolder";
        public const string DeletedFile = "DeletedFile";
        public const string DeletingMultiple = "DeletingMultiple";
        public const string DeletedTotalCount = "DeletedTotalCount";
    }
}
