#region Usings

using System;

#endregion

namespace DalnoVan.Logging
{
    /// <summary>
    /// Writes the service's log entries, one line an entry, on standard error: there is no Windows
    /// event log here.
    /// </summary>
    public static class EventLogWriter
    {
        #region Methods

        /// <summary>
        /// Writes an entry about a step of an action.
        /// </summary>
        public static void Write(string message, LogAction action, LogType type, LogStep step, LogResult result)
        {
            Console.Error.WriteLine("{0:s} {1} {2} {3} {4}: {5}", DateTime.Now, type, action, step, result, message);
        }

        /// <summary>
        /// Writes a warning about an exception.
        /// </summary>
        public static void WriteWarning(string message, Exception exception, LogAction action, LogType type)
        {
            Console.Error.WriteLine("{0:s} Warning {1} {2}: {3}: {4}: {5}", DateTime.Now, type, action, message,
                exception.GetType().Name, exception.Message);
        }

        #endregion
    }
}
