namespace DalnoVan.Service.Business.Progress
{
    using DalnoVan.Entities.Progress;
    using System;
    using System.Timers;

    /// <summary>
    /// Supplies progress data: the current snapshot and, on request, the next one.
    /// </summary>
    internal interface IProgressDataCollector
    {
        /// <summary>
        /// Gets the current progress.
        /// </summary>
        /// <value>The current progress.</value>
        DalnoVan.Entities.Progress.ProgressData CurrentProgress { get; }
        /// <summary>
        /// Gets the next progress data.
        /// </summary>
        /// <returns></returns>
        DalnoVan.Entities.Progress.ProgressData GetNextProgressData();

    }
}
