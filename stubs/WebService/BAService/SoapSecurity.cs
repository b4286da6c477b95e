// Stand-in for WSE 3.0's SOAP security, which NuGet does not serve: only its tokens.

#region Usings

using System.Collections.Generic;

#endregion

namespace DalnoVan.WebService.BAService
{
    /// <summary>
    /// The security of a request.
    /// </summary>
    public class SoapSecurity
    {
        #region Fields

        private readonly List<UsernameToken> tokens = new List<UsernameToken>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the tokens that go with the request.
        /// </summary>
        public List<UsernameToken> Tokens
        {
            get { return tokens; }
        }

        #endregion
    }
}
