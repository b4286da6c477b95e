// Stand-in for WSE 3.0's request SOAP context, which NuGet does not serve: only the security
// tokens of a request.

namespace DalnoVan.WebService.BAService
{
    /// <summary>
    /// What goes with a request of the web service client.
    /// </summary>
    public class SoapContext
    {
        #region Fields

        private readonly SoapSecurity security = new SoapSecurity();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the request's security.
        /// </summary>
        public SoapSecurity Security
        {
            get { return security; }
        }

        #endregion
    }
}
