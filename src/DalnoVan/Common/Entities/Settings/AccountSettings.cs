namespace DalnoVan.Common.Entities.Settings
{
    /// <summary>
    /// The credential of the account that logs in to the web service.
    /// </summary>
    public class AccountSettings
    {
        #region Properties

        /// <summary>
        /// Gets/Sets the user name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets/Sets the password.
        /// </summary>
        public string Password { get; set; }

        #endregion
    }
}
