/*
 * Keeps the progress state of the running job and serves it either whole or as a delta since the
 * last read. Writers set folder text, file text and size progress, each marking the state changed.
 * Readers either take a full copy through CurrentProgress or poll GetNextProgressData, which
 * returns only the parts that differ from the previous snapshot, or null when nothing changed. One
 * lock guards all fields, because writes come from the job's notifications while reads come from
 * the progress getters.
 */
using System;
using DalnoVan.Backuper;
using DalnoVan.Entities.Progress;
using DalnoVan.Interfaces;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Resources.Constants.Language;
using DalnoVan.Utils.System;

namespace DalnoVan.Service.Business.Progress
{
    class ProgressDataCollectorImpl : IProgressDataCollector
    {
        #region Fields

        /// <summary>
        /// Guards currentProgress, lastGetProgress and changed. Monitor locks are re-entrant, so a
        /// setter may call another setter while holding it.
        /// </summary>
        private readonly object curProgLocker = new object();
        /// <summary>
        /// The snapshot of the last delta that was handed out, used as the baseline for the next
        /// delta. Null means the next delta is a full copy.
        /// </summary>
        private ProgressData lastGetProgress;
        private ProgressData currentProgress;
        
        /// <summary>
        /// Set by every setter and cleared only when GetNextProgressData hands out a result.
        /// </summary>
        private bool changed;

        #endregion

        #region Constructors

        public ProgressDataCollectorImpl()
        {
            // Creates the first state, so currentProgress is set from construction onward.
            Clear();
        }

        #endregion
        
        #region IProgressDataCollector

        /// <summary>
        /// Replaces the current progress with blank lines and fresh sizes and marks it changed, so
        /// that a delta shows the cleared parts instead of the nulls of unchanged ones.
        /// </summary>
        public void Clear()
        {
            lock (curProgLocker)
            {
                currentProgress = new ProgressData();
                FolderText = ProgressText.Empty;
                SizeProgress = new ProcessedSizeProgressData();
            }
        }

        public ProgressText FolderText
        {
            set
            {
                lock (curProgLocker)
                {
                    // A new folder always starts with empty file text. Any caller that sets both
                    // must set the folder first, or the file text is wiped.
                    FileText = FileProgressText.Empty;
                    currentProgress.Folder = value;
                    changed = true;
                }
            }
        }

        public FileProgressText FileText
        {
            set
            {
                lock (curProgLocker)
                {
                    currentProgress.File = value;
                    changed = true;
                }
            }
        }

        public ProcessedSizeProgressData SizeProgress
        {
            set
            {
                lock (curProgLocker)
                {
                    currentProgress.Progress = value;
                    changed = true;
                }
            }
        }
        
        public ProgressData CurrentProgress
        {
            get 
            {                
                lock (curProgLocker)
                {
                    // A full read resets the baseline, so the following GetNextProgressData
                    // returns a full copy and not a delta.
                    lastGetProgress = null;
                    return new ProgressData(currentProgress);
                }
            }
        }

        public ProgressData GetNextProgressData()
        {
            lock (curProgLocker)
            {
                ProgressData diffProgress = null;

                // Returns null when nothing was set since the last call, so a poller gets nothing
                // to send.
                if (changed)
                {
                    diffProgress = new ProgressData();
                    if (lastGetProgress != null && currentProgress != null)
                    {
                        // Progress is compared by reference. The setters always store a new
                        // object, so each assignment counts as a change even with equal values.
                        diffProgress.Progress = !ReferenceEquals(lastGetProgress.Progress, currentProgress.Progress)
                                                    ? currentProgress.Progress
                                                    : null;

                        // Parts that are unchanged stay null in the delta, so the receiver must
                        // treat null as "keep the previous value". For example, if only FileText
                        // was set since the last call, Progress and Folder are null and File
                        // carries the new text.
                        diffProgress.Folder = lastGetProgress.Folder != currentProgress.Folder
                                                  ? currentProgress.Folder
                                                  : null;

                        diffProgress.File = !Equals(lastGetProgress.File, currentProgress.File)
                                                ? currentProgress.File
                                                : null;
                    }
                    else if (currentProgress != null)
                    {
                        diffProgress = new ProgressData(currentProgress);
                    }

                    changed = false;
                    // Stored as a copy, so later writes to currentProgress do not change the
                    // baseline.
                    lastGetProgress = new ProgressData(currentProgress);
                }

                return diffProgress;
            }
        }

        #endregion

    }
}
