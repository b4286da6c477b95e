// Stand-in for the BA web service and its generated client, BAWebService2: the server can't be had
// here. It serves the accounts and client messages of the XML data file that its url names (shipped:
// stubs/BAWebService.xml, found from the program's folder), and refuses a request whose
// UsernameToken is unknown or has the wrong password with BAWS015002, as the service does.

#region Usings

using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

#endregion

namespace DalnoVan.WebService.BAService
{
    /// <summary>
    /// Client of the BA web service.
    /// </summary>
    public class BAWebService2
    {
        #region Fields

        private readonly string url;
        private readonly SoapContext requestSoapContext = new SoapContext();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes new instance of the BAWebService2 class for the service at url.
        /// </summary>
        public BAWebService2(string url)
        {
            this.url = url;
            Timeout = 100000;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the time a call may take, in milliseconds.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Gets what goes with each request, the security tokens among it.
        /// </summary>
        public SoapContext RequestSoapContext
        {
            get { return requestSoapContext; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the account of a user.
        /// </summary>
        public AccountInfo GetAccountInfo(string userName)
        {
            XElement user = Authenticate().Elements("User").FirstOrDefault(element => (string)element.Attribute("name") == userName);
            if (user == null)
            {
                throw new InvalidOperationException("There is no account for the user '" + userName + "'.");
            }
            using (XmlReader reader = user.Element("AccountInfo").CreateReader())
            {
                return (AccountInfo)new XmlSerializer(typeof(AccountInfo)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Gets the client message for a language, null when there is none.
        /// </summary>
        public string GetClientMessage(string language)
        {
            return (string)Authenticate().Elements("ClientMessage")
                .FirstOrDefault(element => (string)element.Attribute("language") == language);
        }

        /// <summary>
        /// Reads the service's data and checks the request's tokens against its users.
        /// </summary>
        private XElement Authenticate()
        {
            XElement data = XDocument.Load(Path.Combine(AppContext.BaseDirectory, url)).Root;
            bool known = RequestSoapContext.Security.Tokens.Any(token => data.Elements("User").Any(user =>
                (string)user.Attribute("name") == token.Username && (string)user.Attribute("password") == token.Password));
            if (!known)
            {
                throw new InvalidOperationException("BAWS015002: the user name or the password is wrong.");
            }
            return data;
        }

        #endregion
    }
}
