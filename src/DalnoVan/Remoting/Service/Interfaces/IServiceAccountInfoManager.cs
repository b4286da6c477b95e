#region Usings

using System;
using DalnoVan.Common.Entities;

#endregion

namespace DalnoVan.Remoting.Service.Interfaces
{
    /// <summary>
    /// Shares the account with the GUI.
    /// </summary>
    public interface IServiceAccountInfoManager
    {
        /// <summary>
        /// Raised with the new account when the account changes.
        /// </summary>
        event Action<IAccountInfo> AccountInfoChanged;

        /// <summary>
        /// Gets/Sets what gives the current account.
        /// </summary>
        Func<IAccountInfo> GetAccountInfoHandler { get; set; }

        /// <summary>
        /// Gets the user name of the service's account.
        /// </summary>
        string GetUserName();

        /// <summary>
        /// Raises AccountInfoChanged.
        /// </summary>
        void FireAccountInfoChanged(IAccountInfo accountInfo);
    }
}
