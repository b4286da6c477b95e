// Stand-in for the backup engine, which is not rebuilt here: only its Subject, through which the
// engine's notifications reach their observers.

#region Usings

using DalnoVan.Interfaces;
using DalnoVan.Known.Objects.Framework;

#endregion

namespace DalnoVan.Backuper
{
    /// <summary>
    /// The backup engine.
    /// </summary>
    public class BackupService : Singleton<BackupService>
    {
        #region Fields

        private readonly ISubject subject = new BackupSubject();

        #endregion

        #region Constructors

        private BackupService()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the subject of the engine's notifications.
        /// </summary>
        public ISubject Subject
        {
            get { return subject; }
        }

        #endregion
    }
}
