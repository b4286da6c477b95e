// Stand-in for the service's calls into Windows: this machine runs no Windows. The OS version is
// Unknown unless a test sets another, and a shutdown is only written down, never done.

using System;

namespace DalnoVan.Utils.System
{
    /// <summary>
    /// Calls into the operating system.
    /// </summary>
    public static class Win32
    {
        #region Properties

        /// <summary>
        /// Gets/Sets the running Windows version.
        /// </summary>
        public static FullOSVersion FullOsVersion { get; set; } = FullOSVersion.Unknown;

        #endregion

        #region Methods

        /// <summary>
        /// Writes that a shutdown was asked for; this machine is not turned off.
        /// </summary>
        public static void ShutdownSystem(bool force)
        {
            Console.WriteLine("Win32 stand-in: a system shutdown was asked for (force: {0}); the machine is left running.", force);
        }

        #endregion
    }
}
