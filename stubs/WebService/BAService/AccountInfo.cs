// Stand-in for the account entity of the BA web service's generated client: the server can't be
// had here.

#region Usings

using System;

#endregion

namespace DalnoVan.WebService.BAService
{
    /// <summary>
    /// The account as the web service gives it.
    /// </summary>
    public class AccountInfo
    {
        public int accountInfoID;
        public int userInfoID;
        public int status;
        public bool active;
        public long usedSize;
        public int maxSize;
        public string accountTypeName;
        public int accountType;
        public bool trialUser;
        public int ownerID;
        public string changedBy;
        public int hasDigiNotarKey;
        public bool digiNotarKeyIsStored;
        public int maxVersions;
        public DateTime startDate;
        public DateTime endDate;
        public bool hasEncryptionKey;
        public bool freeAccount;
        public UserProfileTypes userProfile;
        public int maxBandWidthUsage;
        public int period;
        public bool restoreActive;
    }
}
