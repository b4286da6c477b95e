#region Usings

using DalnoVan.Common.Entities.Settings;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.WebService.BAService;

#endregion

namespace DalnoVan.Service.Communication
{
    /// <summary>
    /// Keeps the client of the BA web service that the service's calls go through.
    /// </summary>
    public class CommunicationService : Singleton<CommunicationService>
    {
        #region Constructors

        private CommunicationService()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current web service client, null until one is made.
        /// </summary>
        public static BAWebService2 Service { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Makes a client for the settings' webref, logged in with the settings' account, when forced
        /// or when there is none yet; no client is made while webref is empty.
        /// </summary>
        /// <returns>Whether there is a client</returns>
        public bool RefreshService(bool force)
        {
            ServiceSettings settings = ServiceSettingsEngine.Instance.Settings;
            if ((force || Service == null) && !string.IsNullOrEmpty(settings.webref))
            {
                FillService(new BAWebService2(settings.webref), settings.Account.UserName, settings.Account.Password);
            }
            return Service != null;
        }

        /// <summary>
        /// Gives the client one UsernameToken for the user, none when the name is empty, and makes
        /// it the current client.
        /// </summary>
        public void FillService(BAWebService2 service, string userName, string password)
        {
            service.RequestSoapContext.Security.Tokens.Clear();
            if (!string.IsNullOrEmpty(userName))
            {
                service.RequestSoapContext.Security.Tokens.Add(new UsernameToken(userName, password));
            }
            Service = service;
        }

        #endregion
    }
}
