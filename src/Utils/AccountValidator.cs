/*
 * Decides whether an account may be used on the running Windows version. Accounts with a Home
 * profile are allowed only on the listed versions, and every other profile is allowed on any
 * version.
 */
using DalnoVan.Common.Entities;
using DalnoVan.Utils.System;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Service.Business.Utils
{
    public class AccountValidator
    {
        /// <summary>
        /// The Windows versions on which a Home account is allowed; versions not listed here refuse
        /// Home accounts.
        /// </summary>
        private static readonly FullOSVersion[] osAllowedForHomeAccount =
            new[] { FullOSVersion.WinXP, FullOSVersion.WinStarter, FullOSVersion.Win7, FullOSVersion.Server2008R2, FullOSVersion.Server2003, FullOSVersion.Server2003R2, FullOSVersion.Server2008};

        public static bool IsAccountAllowedUnderCurrentWindowds(IAccountInfo accountInfo)
        {
            // A Home profile starts as not allowed and is allowed when the OS matches the list.
            bool allowed = accountInfo.UserProfile != UserProfileTypes.Home;

            if (accountInfo.UserProfile == UserProfileTypes.Home)
            {
                for (int i = 0; i < osAllowedForHomeAccount.Length; i++)
                {
                    // Stops at the first version that matches the running system; an empty list
                    // would leave a Home account refused.
                    if(osAllowedForHomeAccount[i] == Win32.FullOsVersion)
                    {
                        allowed = true;
                        break;
                    }
                }
            }

            return allowed;
        }
    }
}
