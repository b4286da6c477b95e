namespace DalnoVan.Known.Objects.Framework
{
    /// <summary>
    /// The service's current state, shared by the account engine and the web service checker.
    /// </summary>
    public class ApplicationStatus : Singleton<ApplicationStatus>
    {
        #region Constructors

        private ApplicationStatus()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets whether the account has no room left.
        /// </summary>
        public bool IsAccountFull { get; set; }

        /// <summary>
        /// Gets/Sets whether the last check reached the web service.
        /// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// Gets/Sets whether the web service refused the stored credential.
        /// </summary>
        public bool IsCredentialExpried { get; set; }

        /// <summary>
        /// Gets/Sets whether a backup or restore is running.
        /// </summary>
        public bool IsProcessingBackupOrRestore { get; set; }

        #endregion
    }
}
