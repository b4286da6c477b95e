#region Usings

using System;
using System.Runtime.CompilerServices;

using DalnoVan.Common.Entities;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Remoting.Service.Interfaces;
using DalnoVan.Service.Business.Impl;
using DalnoVan.Service.Communication;
using DalnoVan.WebService.BAService;

#endregion

namespace DalnoVan.Service.Business
{
    /// <summary>
    /// AccountEngine singleton class.
    /// </summary>
    public class AccountEngine : Singleton<AccountEngine>
    {
        #region Fields

        private readonly IServiceAccountInfoManager serviceAccountInfoManager;
        private IAccountInfo account;

        private AccountChangedHandler accountChanged;
        private string userName = string.Empty;

        #endregion

        #region Events

        /// <summary>
        /// Add and remove are synchronized, so subscribers can attach or detach from several
        /// threads without losing a handler.
        /// </summary>
        public event AccountChangedHandler AccountChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { accountChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { accountChanged -= value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets instance of IAccountInfo interface
        /// </summary>
        public IAccountInfo Account
        {
            get
            {
                return account;
            }
            // Every assignment recomputes the account-full flag and then raises AccountChanged,
            // even when the same instance is assigned again.
            set
            {
                account = value;
                SetAppStatuses();
                FireAccountChanged(account);
            }
        }

        /// <summary>
        /// Setter of AccountInfo property
        /// </summary>
        public AccountInfo AccountInfo
        {
            set
            {
                // Wraps the web service entity in an AccountInfoImpl and then goes through the
                // Account setter, so the status flag and notifications are updated as well.
                Account = new AccountInfoImpl(value);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor
        /// </summary>
        private AccountEngine()
        {
            serviceAccountInfoManager = FactoryManager.Instance.ServerRemoteObjectsFatory.ServiceAccountInfoManager;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Subscribe methods.
        /// </summary>
        public void Subscribe()
        {
            // Lets the remoting manager pull the current account from this engine on demand.
            serviceAccountInfoManager.GetAccountInfoHandler = serviceAccountInfoManager_GetAccountInfo;
        }

        /// <summary>
        /// Sets the account's used size.
        /// </summary>
        /// <param name="usedSize">Used size</param>
        public void SetAccountUsedSize(long usedSize)
        {
            // Throws if no account has been set yet. Reassigning the same instance is what
            // triggers the status refresh and the change notifications.
            account.UsedSize = usedSize;
            Account = account;
        }

        /// <summary>
        /// Gets information about the account.
        /// </summary>
        /// <returns>Instance of AccountInfo entity</returns>
        private IAccountInfo serviceAccountInfoManager_GetAccountInfo()
        {
            return Account;
        }

        /// <summary>
        /// Gets the account from the webservice.
        /// </summary>
        /// <returns></returns>
        protected AccountInfo GetAccountFromWebService()
        {
            return CommunicationService.Service.GetAccountInfo(UserName);
        }

        /// <summary>
        /// Gets the name of the user
        /// </summary>
        protected string UserName
        {
            get
            {
                // A null or empty name is fetched again on every read, so the name is only cached
                // once a non-empty value comes back.
                if (string.IsNullOrEmpty(userName))
                    userName = serviceAccountInfoManager.GetUserName();
                return userName;
            }
        }

        /// <summary>
        /// Fires the account changed event
        /// </summary>
        /// <param name="newAccount">Instance of IAccount interface</param>
        private void FireAccountChanged(IAccountInfo newAccount)
        {
            // Local subscribers run first. An exception thrown by one of them propagates, and the
            // remote notification below is then never sent.
            AccountChangedHandler handler = accountChanged;
            if (handler != null)
            {
                handler(newAccount);
            }

            // A failure in the remote notification is swallowed, so an account change never fails
            // because the GUI side is unreachable.
            try
            {
                FactoryManager.Instance.ServerRemoteObjectsFatory.ServiceAccountInfoManager.FireAccountInfoChanged(newAccount);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the application statuses IsAccountFull = true if account status is 0, or IsAccountFull = false otherwise.
        /// </summary>
        private void SetAppStatuses()
        {
            // A null account leaves IsAccountFull unchanged. Status 0 means full, and any other
            // value clears the flag.
            if (account != null)
            {
                ApplicationStatus.Instance.IsAccountFull = account.Status == 0;
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Called with the new account when the account changes.
    /// </summary>
    public delegate void AccountChangedHandler(DalnoVan.Common.Entities.IAccountInfo newAccount);
}
