namespace DalnoVan.Interfaces
{
    /// <summary>
    /// Is told of a subject's notifications.
    /// </summary>
    public interface IObserver
    {
        /// <summary>
        /// Takes a notification of the subject.
        /// </summary>
        /// <param name="subject">The subject that notifies</param>
        /// <param name="mode">What happened</param>
        /// <param name="data">What goes with it</param>
        void Update(ISubject subject, string mode, object data);
    }
}
