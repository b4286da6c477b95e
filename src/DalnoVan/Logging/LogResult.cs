namespace DalnoVan.Logging
{
    /// <summary>
    /// The result that a log entry tells of.
    /// </summary>
    public enum LogResult
    {
        Successful
    }
}
