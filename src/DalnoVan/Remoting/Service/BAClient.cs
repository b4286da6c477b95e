#region Usings

using DalnoVan.Resources.Constants.Language;

#endregion

namespace DalnoVan.Remoting.Service
{
    /// <summary>
    /// What the service knows of the GUI client.
    /// </summary>
    public class BAClient
    {
        #region Properties

        /// <summary>
        /// Gets/Sets the GUI's culture, null until the GUI sets one.
        /// </summary>
        public IBACulture BACulture { get; set; }

        #endregion
    }
}
