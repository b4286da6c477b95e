#region Usings

using DalnoVan.Entities.Service.Session;

#endregion

namespace DalnoVan.Service.Communication
{
    /// <summary>
    /// Gets the client messages of the web service.
    /// </summary>
    public static class EMailService
    {
        #region Methods

        /// <summary>
        /// Gets the web service's client message for a language.
        /// </summary>
        public static ClientMessage GetClientMessage(string language)
        {
            return new ClientMessage(CommunicationService.Service.GetClientMessage(language));
        }

        #endregion
    }
}
