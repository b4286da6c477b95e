#region Usings

using System.Threading;

#endregion

namespace DalnoVan.Common
{
    /// <summary>
    /// Process-wide values of the service.
    /// </summary>
    public static class AppConstants
    {
        /// <summary>
        /// Gets/Sets the thread that checks the online status.
        /// </summary>
        public static Thread CheckOnlineStatusThread { get; set; }
    }
}
