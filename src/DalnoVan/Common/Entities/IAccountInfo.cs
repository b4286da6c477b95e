#region Usings

using DalnoVan.WebService.BAService;

#endregion

namespace DalnoVan.Common.Entities
{
    /// <summary>
    /// The backup account as the service and the GUI see it.
    /// </summary>
    public interface IAccountInfo
    {
        /// <summary>
        /// Gets the account status; 0 means the account is full.
        /// </summary>
        int Status { get; }

        /// <summary>
        /// Gets/Sets the used size.
        /// </summary>
        long UsedSize { get; set; }

        /// <summary>
        /// Gets the maximum size.
        /// </summary>
        int MaxSize { get; }

        /// <summary>
        /// Gets the user profile.
        /// </summary>
        UserProfileTypes UserProfile { get; }

        /// <summary>
        /// Tells whether the account may be used under the running Windows version.
        /// </summary>
        bool IsValidateUnderCurrentWindowds();
    }
}
