// Stand-in for WSE 3.0's UsernameToken, which NuGet does not serve.

namespace DalnoVan.WebService.BAService
{
    /// <summary>
    /// A user name and password that go with a request.
    /// </summary>
    public class UsernameToken
    {
        #region Fields

        private readonly string username;
        private readonly string password;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes new instance of the UsernameToken class.
        /// </summary>
        public UsernameToken(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the user name.
        /// </summary>
        public string Username
        {
            get { return username; }
        }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public string Password
        {
            get { return password; }
        }

        #endregion
    }
}
