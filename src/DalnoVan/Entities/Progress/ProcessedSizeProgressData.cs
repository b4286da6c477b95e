/*
 * Holds the sizes, counts and speed that the GUI reads through ProgressData.Progress, as plain
 * settable properties with no checks. The ProgressData copy constructor copies the reference, so a
 * copy and its source share one instance, and a change made through either shows in both.
 */
#region Usings

using System;

#endregion

namespace DalnoVan.Entities.Progress
{
    /// <summary>
    /// The sizes, counts and speed of a backup or restore, as the GUI reads them.
    /// </summary>
    public class ProcessedSizeProgressData
    {
        #region Properties

        public double Compression { get; set; }
        /// <summary>
        /// Values mirror the engine-side ProgressData member for member; byte counts are long and
        /// file counts int.
        /// </summary>
        public long CurrentFileProcessedBytes { get; set; }
        public int CurrentFileRetries { get; set; }
        public int CurrentProgress { get; set; }
        public double CurrentSpeed { get; set; }
        public bool ForceProgress { get; set; }
        public long FullFileProcessedBytes { get; set; }
        public int FullFileProcessedFiles { get; set; }
        public long FullFileSendBytes { get; set; }
        public long NeededFileProcessedBytes { get; set; }
        public long NoNeedFileProcessedBytes { get; set; }
        public int NoNeedFileProcessedFiles { get; set; }
        public long PatchFileProcessedBytes { get; set; }
        public int PatchFileProcessedFiles { get; set; }
        public long PatchFileSendBytes { get; set; }
        public long SkippedFileProcessedBytes { get; set; }
        public int SkippedFileProcessedFiles { get; set; }
        /// <summary>
        /// Left unset, StartTime is DateTime.MinValue and every counter is zero.
        /// </summary>
        public DateTime StartTime { get; set; }
        public long Ticks { get; set; }
        public long TotalBytes { get; set; }
        public int TotalFileRetries { get; set; }
        public int TotalFiles { get; set; }
        public long TotalProcessedBytes { get; set; }
        public int TotalProcessedFiles { get; set; }
        public long TotalRestoreBytes { get; set; }
        public int TotalRestoreFiles { get; set; }
        public long TotalSendBytes { get; set; }
        public bool UpdateAccountInfo { get; set; }

        #endregion
    }
}
