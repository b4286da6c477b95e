/*
 * Exposes the account user name from the service settings and raises AccountInfoChanged for the
 * GUI side.
 */
#region Usings

using System;
using DalnoVan.Common.Entities;
using DalnoVan.Common.Entities.Settings;
using DalnoVan.Remoting.Service.Interfaces;

#endregion

namespace DalnoVan.Remoting.Service
{
    /// <summary>
    /// Shares the account with the GUI.
    /// </summary>
    public class ServiceAccountInfoManager : IServiceAccountInfoManager
    {
        #region IServiceAccountInfoManager

        public event Action<IAccountInfo> AccountInfoChanged;

        public Func<IAccountInfo> GetAccountInfoHandler { get; set; }

        public string GetUserName()
        {
            // The first call may load ServiceSettings.xml; a settings file with no Account element
            // leaves Account null, and this throws.
            return ServiceSettingsEngine.Instance.Settings.Account.UserName;
        }

        public void FireAccountInfoChanged(IAccountInfo accountInfo)
        {
            // The local copy stops a concurrent unsubscribe from nulling the handler between the
            // check and the call.
            Action<IAccountInfo> handler = AccountInfoChanged;
            if (handler != null)
            {
                handler(accountInfo);
            }
        }

        #endregion
    }
}
