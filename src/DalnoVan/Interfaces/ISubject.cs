namespace DalnoVan.Interfaces
{
    /// <summary>
    /// Tells its observers of what happens.
    /// </summary>
    public interface ISubject
    {
        /// <summary>
        /// Adds an observer.
        /// </summary>
        void Attach(IObserver observer);

        /// <summary>
        /// Removes an observer.
        /// </summary>
        void Detach(IObserver observer);

        /// <summary>
        /// Tells every observer of a notification.
        /// </summary>
        void Notify(string mode, object data);
    }
}
