namespace DalnoVan.Logging
{
    /// <summary>
    /// The action that a log entry is about.
    /// </summary>
    public enum LogAction
    {
        GetStatus,
        Backup
    }
}
