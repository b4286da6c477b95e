/*
 * Turns a progress notification from the backup engine into the progress entity that the progress
 * collector stores and serves. A single static method builds the target by copying each like-named
 * property one to one, with no conversion or calculation.
 */
using System;
using DalnoVan.Common.NotificationConstents;
using DalnoVan.Entities.Progress;
using ProgressData = DalnoVan.Common.NotificationConstents.ProgressData;

namespace DalnoVan.Service.Business.Progress
{
    internal static class ProgressDTOConverter
    {
        public static ProcessedSizeProgressData CreateProgressDataDTO(ProgressData src)
        {
            // A field added to either type is carried over only if it is listed here. A null src
            // throws NullReferenceException on the first read. Each call returns a new object, so
            // the collector's reference comparison sees every converted notification as a change.
            return new ProcessedSizeProgressData
            {
                Compression = src.Compression,
                CurrentFileProcessedBytes = src.CurrentFileProcessedBytes,
                CurrentFileRetries = src.CurrentFileRetries,
                CurrentProgress = src.CurrentProgress,
                CurrentSpeed = src.CurrentSpeed,
                ForceProgress = src.ForceProgress,
                FullFileProcessedBytes = src.FullFileProcessedBytes,
                FullFileProcessedFiles = src.FullFileProcessedFiles,
                FullFileSendBytes = src.FullFileSendBytes,
                NeededFileProcessedBytes = src.NeededFileProcessedBytes,
                NoNeedFileProcessedBytes = src.NoNeedFileProcessedBytes,
                NoNeedFileProcessedFiles = src.NoNeedFileProcessedFiles,
                PatchFileProcessedBytes = src.PatchFileProcessedBytes,
                PatchFileProcessedFiles = src.PatchFileProcessedFiles,
                PatchFileSendBytes = src.PatchFileSendBytes,
                SkippedFileProcessedBytes = src.SkippedFileProcessedBytes,
                SkippedFileProcessedFiles = src.SkippedFileProcessedFiles,
                StartTime = src.StartTime,
                Ticks = src.Ticks,
                TotalBytes = src.TotalBytes,
                TotalFileRetries = src.TotalFileRetries,
                TotalFiles = src.TotalFiles,
                TotalProcessedBytes = src.TotalProcessedBytes,
                TotalProcessedFiles = src.TotalProcessedFiles,
                TotalRestoreBytes = src.TotalRestoreBytes,
                TotalRestoreFiles = src.TotalRestoreFiles,
                TotalSendBytes = src.TotalSendBytes,
                UpdateAccountInfo = src.UpdateAccountInfo
            };
        }
    }
}
