/*
 * Runs a background polling loop that checks the backup web service, updates the shared connection
 * and credential flags on ApplicationStatus, and raises OnlineBackupServiceModeChanged after each
 * pass. RunChecking starts the loop on a thread kept in AppConstants. Each pass refreshes the
 * service and then, outside a backup or restore, retries fetching account info and client messages
 * with growing timeouts. The flags a pass sets choose the next sleep through GetLoggingInterval
 * and drive a failed-login counter and the FirstFailedLoginDate setting.
 */
namespace DalnoVan.Service.Business
{
    using DalnoVan.Common;
    using DalnoVan.Common.Entities;
    using DalnoVan.Entities.Service.Session;
    using DalnoVan.Known.Objects;
    using DalnoVan.Known.Objects.Framework;
    using DalnoVan.Logging;
    using DalnoVan.Service.Communication;
    using DalnoVan.WebService.BAService;
    using System;
    using System.Threading;

    public class WebServiceChecker : Singleton<WebServiceChecker>
    {
        public event EventHandler OnlineBackupServiceModeChanged;

        private WebServiceChecker()
        {
        }

        public void RunChecking()
        {
            // A new thread starts only when none is stored or the stored one has ended, so calls
            // made while the loop is running do nothing.
            if ((AppConstants.CheckOnlineStatusThread == null) || !AppConstants.CheckOnlineStatusThread.IsAlive)
            {
                Thread thread = new Thread(new ThreadStart(this.DoCheckOnlineStatus));
                thread.Name = "CheckOnlineStatusThread";
                AppConstants.CheckOnlineStatusThread = thread;
                AppConstants.CheckOnlineStatusThread.Start();
            }
        }

        #region Threaded Methods

        private void DoCheckOnlineStatus()
        {
            // Without an account name the loop never starts and the thread ends at once.
            if (Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.StartedWithoutAccountName)
                return;
            // Aborting the thread ends the loop silently, with no change to the status flags.
            try
            {
                int LoggingInterval = 30000;
                int failedLoginsQuantity = 0;
                while (true)
                {
                    if (!Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.OnlineBackupServiceIsExpired)
                        this.DoCheckOnlineStatusService();
                    // The wait is picked before the counter below is updated, so it uses the count
                    // from earlier passes. The counter grows only on expired credentials, so a
                    // disconnection with valid credentials keeps the count at 0 and a 5000 ms
                    // wait. After three disconnected passes with expired credentials, the fourth
                    // wait is 300000 ms and the fifth is 600000 ms.
                    LoggingInterval = GetLoggingInterval(ApplicationStatus.Instance.IsConnected, failedLoginsQuantity,
                        LoggingInterval);
                    if (ApplicationStatus.Instance.IsCredentialExpried)
                    {
                        failedLoginsQuantity++;
                        // The date records the first pass of an unbroken run of expired
                        // credentials. Later expired passes keep it, and any pass without expiry
                        // resets it to MinValue below.
                        if (Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.FirstFailedLoginDate == DateTime.MinValue)
                            Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.FirstFailedLoginDate = DateTime.Now;
                    }
                    else
                    {
                        failedLoginsQuantity = 0;
                        if (Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.FirstFailedLoginDate != DateTime.MinValue)
                            Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.FirstFailedLoginDate = DateTime.MinValue;
                    }
                    // Copying the handler first means a subscriber removed after the null check
                    // cannot cause a null call. The event fires after every pass, whether or not
                    // anything changed.
                    EventHandler handler = OnlineBackupServiceModeChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                    Thread.Sleep(LoggingInterval);
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                // Any other exception ends the loop and the thread for good, leaving the state
                // disconnected. A later RunChecking call sees the dead thread and starts a new
                // one.
                ApplicationStatus.Instance.IsConnected = false;
                EventLogWriter.WriteWarning("Error during execution of the threaded method 'DoCheckOnlineStatus'", ex, LogAction.GetStatus, LogType.Exception);
            }
        }

        /// <summary>
        /// Picks the next wait in milliseconds. While connected it is always 30000. While
        /// disconnected it depends on the failed-login count: 0 to 2 give 5000, 3 gives 300000, and
        /// 4 or more double the previous wait, so 300000 becomes 600000 and then 1200000, up to
        /// int.MaxValue, the longest wait Thread.Sleep takes.
        /// </summary>
        private int GetLoggingInterval(bool isApplicationConnected, int failedLoginsQuantity,
            int previouslyWaitTime)
        {
            int LoggingInterval;
            if (isApplicationConnected)
                LoggingInterval = 30000;
            else
            {
                switch (failedLoginsQuantity)
                {
                    case 0:
                    case 1:
                    case 2:
                        // first 3 times 5 second interval
                        LoggingInterval = 5000;
                        break;
                    case 3:
                        //4-th time 5 Minutes interval
                        LoggingInterval = 5 * 60 * 1000;
                        break;
                    default:
                        // then, each time period increased by two
                        LoggingInterval = (int)Math.Min(2L * previouslyWaitTime, int.MaxValue);
                        break;
                }
            }
            return LoggingInterval;
        }

        private static void DoCheckMessage()
        {
            // During a backup or restore no message is fetched, and DoCheckService still counts
            // the attempt as a success.
            if (ApplicationStatus.Instance.IsProcessingBackupOrRestore)
                return;

            ClientMessage clientMessage = EMailService.GetClientMessage(Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.Language);
            Singleton<Remoting.Service.Factory.FactoryManager>.Instance.ServerRemoteObjectsFatory.MessageSenderManager.SendMessage(clientMessage);
        }

        private void DoCheckOnlineStatusService()
        {
            try
            {
                // When the refresh fails, the pass only clears IsConnected. During a backup or
                // restore, a successful refresh leaves both flags as they were.
                if (CommunicationService.Instance.RefreshService(false))
                {
                    if (!ApplicationStatus.Instance.IsProcessingBackupOrRestore)
                        this.DoCheckService();
                }
                else
                {
                    ApplicationStatus.Instance.IsConnected = false;
                }
            }
            catch
            {
                // Exceptions from the refresh or the check are swallowed, so the polling loop
                // keeps running and treats them as a lost connection.
                ApplicationStatus.Instance.IsConnected = false;
                return;
            }
        }

        /// <summary>
        /// Fetches account info for the configured user name, copies its profile into the settings
        /// and stores the whole record on AccountEngine. Exceptions from the call propagate, and
        /// DoCheckService counts them as a failed attempt.
        /// </summary>
        public void RefreshAccountInfo()
        {
            AccountInfo info = CommunicationService.Service.GetAccountInfo(Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.Account.UserName);
            Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.UserProfile = info.userProfile;
            Singleton<AccountEngine>.Instance.AccountInfo = info;
        }

        private void DoCheckService()
        {
            // A missing service or missing security tokens mark the credentials expired without
            // any call, which makes the polling loop raise its failed-login count.
            if ((CommunicationService.Service == null) || (CommunicationService.Service.RequestSoapContext.Security.Tokens.Count == 0))
            {
                ApplicationStatus.Instance.IsConnected = false;
                ApplicationStatus.Instance.IsCredentialExpried = true;
                return;
            }
            int MaximumServiceRetryCount = Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.MaximumServiceRetryCount;
            BAWebService2 webService = new BAWebService2(Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.webref);
            CommunicationService.Instance.FillService(webService,
                Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.Account.UserName,
                Singleton<Common.Entities.Settings.ServiceSettingsEngine>.Instance.Settings.Account.Password);
            bool connectSuccessfull = false;
            bool credentialExpried = false;
            // With MaximumServiceRetryCount at 0 or below, no attempt runs and the pass ends
            // disconnected but not expired. Otherwise the timeout grows by 4000 ms per attempt
            // (4000, 8000, 12000). The loop stops at the first success, and a credential error
            // ends it at once rather than retrying.
            for (int attempt = 0; attempt < MaximumServiceRetryCount; attempt++)
            {
                webService.Timeout = 4000 * (attempt + 1);
                try
                {
                    this.RefreshAccountInfo();
                    DoCheckMessage();
                    connectSuccessfull = true;
                }
                catch (Exception ex)
                {
                    connectSuccessfull = false;
                    // Only an exception whose message contains this error code marks the
                    // credentials expired. Any other failure leaves the flag false, and the loop
                    // tries again.
                    credentialExpried = ex.Message.Contains("BAWS015002");
                }
                if (connectSuccessfull || credentialExpried)
                {
                    break;
                }
            }
            // Both flags come from the last attempt, so a run of timeouts that ends in failure
            // reports disconnected with valid credentials.
            ApplicationStatus.Instance.IsConnected = connectSuccessfull;
            ApplicationStatus.Instance.IsCredentialExpried = credentialExpried;
        }

        #endregion

    }
}
