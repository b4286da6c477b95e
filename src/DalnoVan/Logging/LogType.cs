namespace DalnoVan.Logging
{
    /// <summary>
    /// The kind of a log entry.
    /// </summary>
    public enum LogType
    {
        Exception,
        Warning
    }
}
