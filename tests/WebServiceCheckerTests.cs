/*
 * Checks the web service checker. A first pass with the default settings connects and picks up the
 * account, profile and client message. A rejected password marks the credential expired at once,
 * while other failures are retried, and an empty account name sends no token. A pass made during a
 * backup or restore changes nothing, and the wait between passes grows while disconnected. Most
 * tests call the checker's private single-pass and interval methods by reflection instead of
 * starting its thread, and every test puts back the shared settings, status and handlers it
 * changed.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using DalnoVan.Common;
using DalnoVan.Common.Entities.Settings;
using DalnoVan.Entities.Service.Session;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Service;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Service.Business;
using DalnoVan.Service.Communication;
using DalnoVan.WebService.BAService;
using Xunit;

#endregion

namespace DalnoVan.Service.Tests
{
    public class WebServiceCheckerTests
    {
        private readonly ServiceSettings settings = ServiceSettingsEngine.Instance.Settings;
        private readonly ApplicationStatus status = ApplicationStatus.Instance;
        private readonly MessageSenderManager sender = FactoryManager.Instance.ServerRemoteObjectsFatory.MessageSenderManager;

        [Fact]
        public void FirstPassWithTheShippedAccountConnects()
        {
            List<string> messages = new List<string>();
            Action<ClientMessage> onMessage = message => messages.Add(message.Text);
            bool connected = false, expired = true;
            ManualResetEvent release = new ManualResetEvent(false);
            // The handler holds the thread until the test has tried a second start, then ends the loop.
            EventHandler onPass = (source, args) =>
            {
                connected = status.IsConnected;
                expired = status.IsCredentialExpried;
                release.WaitOne();
                throw new InvalidOperationException("ends the checker");
            };
            sender.MessageSent += onMessage;
            WebServiceChecker.Instance.OnlineBackupServiceModeChanged += onPass;
            TextWriter error = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                // The first RunChecking starts the checker thread; the second, made while the
                // handler holds that thread, must not start another, so the thread in AppConstants
                // stays the same.
                WebServiceChecker.Instance.RunChecking();
                Thread checker = AppConstants.CheckOnlineStatusThread;
                WebServiceChecker.Instance.RunChecking();
                Assert.Same(checker, AppConstants.CheckOnlineStatusThread);
                release.Set();
                // Set lets the handler throw, which ends the thread; Join waits up to ten seconds
                // for that.
                Assert.True(checker.Join(10000));

                // The values were captured inside the handler during the first pass, because once
                // the loop has ended IsConnected is false again.
                Assert.True(connected);
                Assert.False(expired);
                // The profile, maximum size and message come from the account data that the
                // default webref points to.
                Assert.Equal(UserProfileTypes.Business, settings.UserProfile);
                Assert.Equal(10240, AccountEngine.Instance.Account.MaxSize);
                Assert.Equal(new[] { "Your backup account is active." }, messages);
                Assert.False(status.IsConnected);
                // The exception that ended the loop is written to Console.Error, which is captured
                // here.
                Assert.Contains("ends the checker", log.ToString());
            }
            finally
            {
                // Set again so a failing assertion does not leave the checker thread blocked.
                release.Set();
                Console.SetError(error);
                sender.MessageSent -= onMessage;
                WebServiceChecker.Instance.OnlineBackupServiceModeChanged -= onPass;
            }
        }

        [Fact]
        public void WrongPasswordStopsAtOnceWhileOtherFailuresAreRetried()
        {
            string password = settings.Account.Password, webref = settings.webref;
            int retries = settings.MaximumServiceRetryCount;
            try
            {
                // The web service rejects this with BAWS015002, and that ends the pass at once:
                // the credential is expired, the status is not connected, and Timeout is 4000
                // since no retry lengthened it.
                settings.Account.Password = "wrong";
                CheckOnce();
                Assert.Equal(new[] { false, true }, new[] { status.IsConnected, status.IsCredentialExpried });
                Assert.Equal(4000, CommunicationService.Service.Timeout);

                settings.Account.Password = password;
                // A missing data file fails with another error, which is retried: the credential
                // is not expired and Timeout grows to retries * 4000.
                settings.webref = "missing.xml";
                CheckOnce();
                Assert.Equal(new[] { false, false }, new[] { status.IsConnected, status.IsCredentialExpried });
                Assert.Equal(retries * 4000, CommunicationService.Service.Timeout);

                // With no retries allowed, valid settings still leave the status disconnected,
                // though IsConnected was set true before the pass.
                settings.MaximumServiceRetryCount = 0;
                settings.webref = webref;
                status.IsConnected = true;
                CheckOnce();
                Assert.False(status.IsConnected);
            }
            finally
            {
                settings.Account.Password = password;
                settings.webref = webref;
                settings.MaximumServiceRetryCount = retries;
            }
        }

        [Fact]
        public void EmptyAccountNameSendsNoTokenAndIsExpiredWithoutACall()
        {
            string userName = settings.Account.UserName, webref = settings.webref;
            try
            {
                settings.Account.UserName = string.Empty;
                // Were the service called, the missing data file would be a failure other than an expired credential.
                settings.webref = "missing.xml";
                // Rebuilds the client at once so the test can see that FillService added no token
                // for the empty name.
                CommunicationService.Instance.RefreshService(true);
                Assert.Empty(CommunicationService.Service.RequestSoapContext.Security.Tokens);
                CheckOnce();
                Assert.Equal(new[] { false, true }, new[] { status.IsConnected, status.IsCredentialExpried });
            }
            finally
            {
                settings.Account.UserName = userName;
                settings.webref = webref;
                // Rebuilt with the restored settings so later tests get a client that carries the
                // account's token.
                CommunicationService.Instance.RefreshService(true);
            }
        }

        [Fact]
        public void NothingIsRefreshedOrSentDuringABackup()
        {
            List<ClientMessage> messages = new List<ClientMessage>();
            Action<ClientMessage> onMessage = messages.Add;
            sender.MessageSent += onMessage;
            // A fresh AccountInfo gives a known Account instance; a pass that refreshed the
            // account would replace it, which Assert.Same would catch.
            AccountEngine.Instance.AccountInfo = new AccountInfo();
            object account = AccountEngine.Instance.Account;
            status.IsProcessingBackupOrRestore = true;
            try
            {
                CheckOnce();
                Assert.Empty(messages);
                Assert.Same(account, AccountEngine.Instance.Account);
            }
            finally
            {
                status.IsProcessingBackupOrRestore = false;
                sender.MessageSent -= onMessage;
            }
        }

        [Fact]
        public void WaitsBackOffWhileDisconnected()
        {
            // Connected, the wait is 30000 whatever the failures; disconnected, it is 5000 at two
            // failed logins, 300000 at three, and at four it doubles the previous 300000.
            Assert.Equal(30000, Interval(true, 5, 5000));
            Assert.Equal(5000, Interval(false, 2, 30000));
            Assert.Equal(300000, Interval(false, 3, 5000));
            Assert.Equal(600000, Interval(false, 4, 300000));
            // Doubling 1228800000 would overflow to a negative wait, which ends the checker.
            Assert.Equal(int.MaxValue, Interval(false, 16, 1228800000));
        }

        private static void CheckOnce()
        {
            // Runs one pass of the checker on the calling thread, so results can be read right
            // after without waiting on the checker thread.
            Invoke("DoCheckOnlineStatusService");
        }

        private static int Interval(bool connected, int failedLogins, int previousWait)
        {
            return (int)Invoke("GetLoggingInterval", connected, failedLogins, previousWait);
        }

        /// <summary>
        /// Finds the private methods by name, so renaming one makes GetMethod return null and the
        /// test throw; exceptions from the method come back wrapped in TargetInvocationException.
        /// </summary>
        private static object Invoke(string method, params object[] arguments)
        {
            return typeof(WebServiceChecker).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(WebServiceChecker.Instance, arguments);
        }
    }
}
