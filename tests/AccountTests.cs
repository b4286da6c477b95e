/*
 * Checks how an account from the web service moves through the account engine. Setting AccountInfo
 * maps it to an account object that the remoting manager hands out, and raises the engine's local
 * event before the manager's GUI event. It also updates the application status, and a throwing GUI
 * handler must not break the change. A theory pins which user profiles pass on which Windows
 * versions. Each test unhooks its handlers or resets the OS version in finally, because the
 * engine, the manager and Win32 keep process-wide state that later tests see.
 */
#region Usings

using System;
using System.Collections.Generic;
using DalnoVan.Common.Entities;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Remoting.Service.Interfaces;
using DalnoVan.Service.Business;
using DalnoVan.Service.Business.Impl;
using DalnoVan.Utils.System;
using DalnoVan.WebService.BAService;
using Xunit;

#endregion

namespace DalnoVan.Service.Tests
{
    public class AccountTests
    {
        private readonly IServiceAccountInfoManager manager = FactoryManager.Instance.ServerRemoteObjectsFatory.ServiceAccountInfoManager;

        [Fact]
        public void AccountChangeReachesLocalSubscribersThenTheGui()
        {
            // Subscribed here so the GUI event this test expects does not depend on an earlier
            // test or Main having done it.
            AccountEngine.Instance.Subscribe();
            List<string> seen = new List<string>();
            AccountChangedHandler local = account => seen.Add("local " + account.UsedSize);
            Action<IAccountInfo> gui = account => seen.Add("gui " + account.UsedSize);
            AccountEngine.Instance.AccountChanged += local;
            manager.AccountInfoChanged += gui;
            try
            {
                AccountEngine.Instance.AccountInfo = new AccountInfo
                {
                    status = 1, usedSize = 10, maxSize = 100, hasDigiNotarKey = 7, digiNotarKeyIsStored = true, restoreActive = true
                };
                AccountInfoImpl mapped = (AccountInfoImpl)manager.GetAccountInfoHandler();
                Assert.Same(AccountEngine.Instance.Account, mapped);
                // The raw fields come out under other names: hasDigiNotarKey 7 becomes
                // HasCertificateKey, digiNotarKeyIsStored becomes CertificateKeyIsStored and
                // restoreActive becomes IsRestoreActive; 10L is used because UsedSize is a long.
                Assert.Equal(new object[] { 1, 10L, 100, 7, true, true },
                    new object[] { mapped.Status, mapped.UsedSize, mapped.MaxSize, mapped.HasCertificateKey, mapped.CertificateKeyIsStored, mapped.IsRestoreActive });

                AccountEngine.Instance.SetAccountUsedSize(42);

                // The full assignment and SetAccountUsedSize each raise both events, local handler
                // first, so the sizes appear as 10 and then 42.
                Assert.Equal(new[] { "local 10", "gui 10", "local 42", "gui 42" }, seen);
            }
            finally
            {
                AccountEngine.Instance.AccountChanged -= local;
                manager.AccountInfoChanged -= gui;
            }
        }

        [Fact]
        public void StatusZeroIsFullAndAFailingGuiDoesNotFailTheChange()
        {
            Action<IAccountInfo> failing = account => { throw new InvalidOperationException("GUI unreachable"); };
            manager.AccountInfoChanged += failing;
            try
            {
                // Status 0 marks the account full and 2 clears it; the GUI handler throws on each
                // change, yet both assignments complete and update the status.
                AccountEngine.Instance.AccountInfo = new AccountInfo { status = 0 };
                Assert.True(ApplicationStatus.Instance.IsAccountFull);
                AccountEngine.Instance.AccountInfo = new AccountInfo { status = 2 };
                Assert.False(ApplicationStatus.Instance.IsAccountFull);
            }
            finally
            {
                manager.AccountInfoChanged -= failing;
            }
        }

        [Theory]
        [InlineData(UserProfileTypes.Business, FullOSVersion.Unknown, true)]
        [InlineData(UserProfileTypes.Home, FullOSVersion.Win7, true)]
        [InlineData(UserProfileTypes.Home, FullOSVersion.Unknown, false)]
        public void HomeProfilePassesOnlyOnTheListedVersions(UserProfileTypes profile, FullOSVersion os, bool allowed)
        {
            Win32.FullOsVersion = os;
            try
            {
                // Business is allowed even on Unknown, while Home is allowed on Win7 but not on
                // Unknown.
                Assert.Equal(allowed, new AccountInfoImpl(new AccountInfo { userProfile = profile }).IsValidateUnderCurrentWindowds());
            }
            finally
            {
                // Unknown is Win32's starting value, so later tests see the default again.
                Win32.FullOsVersion = FullOSVersion.Unknown;
            }
        }
    }
}
