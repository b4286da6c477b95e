/*
 * Keeps one ready-made FileProgressText for each shared step, built through the explicit string
 * conversion, so each has its text and an empty resource. The texts are fixed English and do not
 * go through ResourceStrings.
 */
namespace DalnoVan.Entities.Progress
{
    /// <summary>
    /// The fixed file lines of the steps that backups and restores share.
    /// </summary>
    public static class SharedAction
    {
        /// <summary>
        /// These are shared static instances. Because ProgressText compares text and resource, a
        /// line built anew from the same string equals them under == and Equals.
        /// </summary>
        public static readonly FileProgressText BacthBackuped = (FileProgressText)"Batch backed up";
        public static readonly FileProgressText BacthRestored = (FileProgressText)"Batch restored";
        public static readonly FileProgressText ShadowCopy = (FileProgressText)"Making a shadow copy";
        public static readonly FileProgressText PreScriptRuninng = (FileProgressText)"Running the pre-backup script";
        public static readonly FileProgressText PostScriptRuninng = (FileProgressText)"Running the post-backup script";
        public static readonly FileProgressText MapNetworkSource = (FileProgressText)"Mapping the network source";
        public static readonly FileProgressText UnmapNetworkSource = (FileProgressText)"Unmapping the network source";
        public static readonly FileProgressText VssServiceStart = (FileProgressText)"Starting the volume shadow copy service";
        public static readonly FileProgressText VssSnapshotCreate = (FileProgressText)"Creating the volume snapshot";
        public static readonly FileProgressText VssSnapshotDelete = (FileProgressText)"Deleting the volume snapshot";
        public static readonly FileProgressText RePatchingFile = (FileProgressText)"Patching the file again";
        public static readonly FileProgressText UnzippingFile = (FileProgressText)"Unzipping the file";
    }
}
