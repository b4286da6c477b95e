using DalnoVan.Common.Entities;
using DalnoVan.Utils.System;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Service.Business.Utils
{
    public class AccountValidator
    {
        /// <summary>
        /// Windows versions listed here are the ones on which a Home profile is allowed.
        /// </summary>
        private static readonly FullOSVersion[] osRestrictedForHomeAccount =
            new[] { FullOSVersion.WinXP, FullOSVersion.WinStarter, FullOSVersion.Win7, FullOSVersion.Server2008R2, FullOSVersion.Server2003, FullOSVersion.Server2003R2, FullOSVersion.Server2008};

        /// <summary>
        /// Non-Home profiles always pass. A Home profile passes only when the current OS is in the
        /// list above.
        /// </summary>
        public static bool IsAccountAllowedUnderCurrentWindowds(IAccountInfo accountInfo)
        {
            // Despite its name, true means allowed. A Home profile starts as not allowed and is
            // allowed when the OS matches the list.
            bool restriction = accountInfo.UserProfile != UserProfileTypes.Home;

            if (accountInfo.UserProfile == UserProfileTypes.Home)
            {
                for (int i = 0; i < osRestrictedForHomeAccount.Length; i++)
                {
                    if(osRestrictedForHomeAccount[i] == Win32.FullOsVersion)
                    {
                        restriction = true;
                        break;
                    }
                }
            }

            return restriction;
        }
    }
}
