#region Usings

using System.Resources;

#endregion

namespace DalnoVan.Resources.Constants.Language
{
    /// <summary>
    /// The texts of the service, from ResourceStrings.resx.
    /// </summary>
    public static class ResourceStrings
    {
        #region Fields

        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(ResourceStrings));

        #endregion

        #region Methods

        /// <summary>
        /// Gets the text of a key.
        /// </summary>
        public static string GetString(string key)
        {
            return resourceManager.GetString(key);
        }

        #endregion
    }
}
