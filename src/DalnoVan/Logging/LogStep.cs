namespace DalnoVan.Logging
{
    /// <summary>
    /// The step of the action that a log entry is about.
    /// </summary>
    public enum LogStep
    {
        Source
    }
}
