// Stand-in for the Windows versions that the service tells apart: this machine runs no Windows.

namespace DalnoVan.Utils.System
{
    /// <summary>
    /// The Windows versions.
    /// </summary>
    public enum FullOSVersion
    {
        Unknown,
        WinXP,
        WinStarter,
        Win7,
        Server2003,
        Server2003R2,
        Server2008,
        Server2008R2
    }
}
