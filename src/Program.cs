#region Usings

using System;
using System.Threading;
using DalnoVan.Common.Entities;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Service.Business.Progress;

#endregion

namespace DalnoVan.Service.Business
{
    /// <summary>
    /// Starts the service and runs it until it is stopped.
    /// </summary>
    internal static class Program
    {
        #region Methods

        /// <summary>
        /// Sets the service's parts going as the service does, and writes the status after each
        /// online check.
        /// </summary>
        private static void Main()
        {
            WebServiceChecker.Instance.OnlineBackupServiceModeChanged += WebServiceChecker_OnlineBackupServiceModeChanged;
            AccountEngine.Instance.Subscribe();
            ProgressHandler.Instance.Subscribe();
            BAService.Instance.Ininialize();
            WebServiceChecker.Instance.RunChecking();
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Writes one status line.
        /// </summary>
        private static void WebServiceChecker_OnlineBackupServiceModeChanged(object sender, EventArgs e)
        {
            ApplicationStatus status = ApplicationStatus.Instance;
            IAccountInfo account = AccountEngine.Instance.Account;
            Console.WriteLine("Connected: {0}, credential expired: {1}, account full: {2}{3}",
                status.IsConnected, status.IsCredentialExpried, status.IsAccountFull,
                account == null ? string.Empty : string.Format(", used size: {0}, max size: {1}", account.UsedSize, account.MaxSize));
        }

        #endregion
    }
}
