#region Usings

using System;

#endregion

namespace DalnoVan.Entities.Service.Session
{
    /// <summary>
    /// A message of the web service to the client.
    /// </summary>
    [Serializable]
    public class ClientMessage
    {
        #region Fields

        private readonly string text;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes new instance of the ClientMessage class.
        /// </summary>
        public ClientMessage(string text)
        {
            this.text = text;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the message text.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        #endregion
    }
}
