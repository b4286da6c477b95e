#region Usings

using System;
using DalnoVan.Entities.Service.Session;

#endregion

namespace DalnoVan.Remoting.Service
{
    /// <summary>
    /// Sends the web service's client messages to the GUI.
    /// </summary>
    public class MessageSenderManager
    {
        #region Events

        /// <summary>
        /// Raised with each message sent.
        /// </summary>
        public event Action<ClientMessage> MessageSent;

        #endregion

        #region Methods

        /// <summary>
        /// Sends a message to the GUI.
        /// </summary>
        public void SendMessage(ClientMessage message)
        {
            Action<ClientMessage> handler = MessageSent;
            if (handler != null)
            {
                handler(message);
            }
        }

        #endregion
    }
}
