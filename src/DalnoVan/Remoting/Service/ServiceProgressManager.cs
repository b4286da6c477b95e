#region Usings

using System;
using DalnoVan.Entities.Progress;
using DalnoVan.Remoting.Service.Interfaces;

#endregion

namespace DalnoVan.Remoting.Service
{
    /// <summary>
    /// Shares the backup and restore progress with the GUI.
    /// </summary>
    public class ServiceProgressManager : IServiceProgressManager
    {
        #region IServiceProgressManager

        public Func<ProgressData> ProgressGetter { get; set; }

        public Func<ProgressData> NextProgressGetter { get; set; }

        #endregion
    }
}
