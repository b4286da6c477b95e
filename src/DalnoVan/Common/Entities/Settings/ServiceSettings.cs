#region Usings

using System;
using DalnoVan.WebService.BAService;

#endregion

namespace DalnoVan.Common.Entities.Settings
{
    /// <summary>
    /// The settings of the service, as stored in ServiceSettings.xml.
    /// </summary>
    public class ServiceSettings
    {
        #region Properties

        /// <summary>
        /// Gets/Sets whether the service was started with no account: no online check runs then.
        /// </summary>
        public bool StartedWithoutAccountName { get; set; }

        /// <summary>
        /// Gets/Sets whether the online backup service has expired: the web service is not checked then.
        /// </summary>
        public bool OnlineBackupServiceIsExpired { get; set; }

        /// <summary>
        /// Gets/Sets the time of the first refused login, DateTime.MinValue when there is none.
        /// </summary>
        public DateTime FirstFailedLoginDate { get; set; }

        /// <summary>
        /// Gets/Sets the language of the client messages.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Gets/Sets the account that logs in to the web service.
        /// </summary>
        public AccountSettings Account { get; set; }

        /// <summary>
        /// Gets/Sets the account's user profile, as the web service last gave it.
        /// </summary>
        public UserProfileTypes UserProfile { get; set; }

        /// <summary>
        /// Gets/Sets how many times a failed web service check is tried.
        /// </summary>
        public int MaximumServiceRetryCount { get; set; }

        /// <summary>
        /// Gets/Sets the web service's address.
        /// </summary>
        public string webref { get; set; }

        #endregion
    }
}
