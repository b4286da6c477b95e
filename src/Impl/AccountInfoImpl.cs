#region Usings

using System;
using DalnoVan.Common.Entities;
using DalnoVan.Service.Business.Utils;
using DalnoVan.Utils.System;
using DalnoVan.WebService.BAService;

#endregion

namespace DalnoVan.Service.Business.Impl
{
    /// <summary>
    /// Serializable so it can cross remoting boundaries as an IAccountInfo.
    /// </summary>
    [Serializable]
    public class AccountInfoImpl : IAccountInfo
    {
        #region Constructors

        /// <summary>
        /// Initializes new instance of the AccountInfoImpl class.
        /// </summary>
        public AccountInfoImpl()
        {
        }

        /// <summary>
        /// Copies the web service fields one by one. The argument must not be null. FilesLocation,
        /// MountUserName, MountPassWord, OwnerName and ObjCertificateKey are not set here and stay
        /// at their defaults.
        /// </summary>
        public AccountInfoImpl(AccountInfo accountInfo)
        {
            AccountInfoID = accountInfo.accountInfoID;
            UserInfoID = accountInfo.userInfoID;
            Status = accountInfo.status;
            Active = accountInfo.active;
            UsedSize = accountInfo.usedSize;
            MaxSize = accountInfo.maxSize;
            AccountTypeName = accountInfo.accountTypeName;
            AccountType = accountInfo.accountType;
            TrialUser = accountInfo.trialUser;
            OwnerID = accountInfo.ownerID;
            ChangedBy = accountInfo.changedBy;
            // The web service names the certificate key fields differently, so they are mapped
            // onto HasCertificateKey and CertificateKeyIsStored here.
            HasCertificateKey = accountInfo.hasDigiNotarKey;
            CertificateKeyIsStored = accountInfo.digiNotarKeyIsStored;
            MaxVersions = accountInfo.maxVersions;
            StartDate = accountInfo.startDate;
            EndDate = accountInfo.endDate;
            HasEncryptionKey = accountInfo.hasEncryptionKey;
            FreeAccount = accountInfo.freeAccount;
            UserProfile = accountInfo.userProfile;
            MaxBandWidthUsage = accountInfo.maxBandWidthUsage;
            Period = accountInfo.period;
            IsRestoreActive = accountInfo.restoreActive;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the int AccountInfoID object
        /// </summary>
        public int AccountInfoID { get; set; }

        /// <summary>
        /// Gets/Sets the int UserInfoID object
        /// </summary>
        public int UserInfoID { get; set; }

        /// <summary>
        /// Gets/Sets the int Status object
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Gets/Sets the bool Active object
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets/Sets the long UsedSize object
        /// </summary>
        public long UsedSize { get; set; }

        /// <summary>
        /// Gets/Sets the int MaxSize object
        /// </summary>
        public Int32 MaxSize { get; set; }

        /// <summary>
        /// Gets/Sets the string AccountTypeName object
        /// </summary>
        public string AccountTypeName { get; set; }

        /// <summary>
        /// Gets/Sets the int AccountType object
        /// </summary>
        public Int32 AccountType { get; set; }

        /// <summary>
        /// Gets/Sets the bool TrialUser object
        /// </summary>
        public bool TrialUser { get; set; }

        /// <summary>
        /// Gets/Sets the int OwnerID object
        /// </summary>
        public int OwnerID { get; set; }

        /// <summary>
        /// Gets/Sets the string FilesLocation object
        /// </summary>
        public string FilesLocation { get; set; }

        /// <summary>
        /// Gets/Sets the string MountUserName object
        /// </summary>
        public string MountUserName { get; set; }

        /// <summary>
        /// Gets/Sets the string MountPassWord object
        /// </summary>
        public string MountPassWord { get; set; }

        /// <summary>
        /// Gets/Sets the changedby
        /// </summary>
        public string ChangedBy { get; set; }

        /// <summary>
        /// Gets/Sets the owner name
        /// </summary>
        public string OwnerName { get; set; }

        /// <summary>
        /// Gets/Sets the has certificate key
        /// </summary>
        public int HasCertificateKey { get; set; }

        /// <summary>
        /// Gets/Sets the CertificateKeyIsStored
        /// </summary>
        public bool CertificateKeyIsStored { get; set; }

        /// <summary>
        /// Gets/Sets the MaxVersions
        /// </summary>
        public int MaxVersions { get; set; }

        /// <summary>
        /// Gets/Sets the startDate
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Gets/Sets the endDate
        /// </summary>
        public DateTime EndDate { get; set; }

        public Key ObjCertificateKey { get; set; }

        public bool HasEncryptionKey { get; set; }

        public bool FreeAccount { get; set; }

        public UserProfileTypes UserProfile { get; set; }

        public int MaxBandWidthUsage { get; set; }

        public int Period { get; set; }

        public bool IsRestoreActive { get; set; }

        #endregion

        #region IAccountInfo methods

        /// <summary>
        /// Delegates to AccountValidator, which checks the user profile against the running Windows
        /// version.
        /// </summary>
        public bool IsValidateUnderCurrentWindowds()
        {
            return AccountValidator.IsAccountAllowedUnderCurrentWindowds(this);
        }

        #endregion
    }
}
