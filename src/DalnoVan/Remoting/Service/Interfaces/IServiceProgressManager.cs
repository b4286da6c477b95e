#region Usings

using System;
using DalnoVan.Entities.Progress;

#endregion

namespace DalnoVan.Remoting.Service.Interfaces
{
    /// <summary>
    /// Shares the backup and restore progress with the GUI.
    /// </summary>
    public interface IServiceProgressManager
    {
        /// <summary>
        /// Gets/Sets what gives the whole current progress.
        /// </summary>
        Func<ProgressData> ProgressGetter { get; set; }

        /// <summary>
        /// Gets/Sets what gives the progress changed since it was last asked, null when nothing changed.
        /// </summary>
        Func<ProgressData> NextProgressGetter { get; set; }
    }
}
