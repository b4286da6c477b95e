// Stand-in for the backup engine's subject, part of the engine that is not rebuilt here: it keeps
// its observers and tells each of them of every notification.

#region Usings

using System.Collections.Generic;
using DalnoVan.Interfaces;

#endregion

namespace DalnoVan.Backuper
{
    /// <summary>
    /// Tells the observers of the backup engine of its notifications.
    /// </summary>
    public class BackupSubject : ISubject
    {
        #region Fields

        private readonly List<IObserver> observers = new List<IObserver>();

        #endregion

        #region ISubject

        public void Attach(IObserver observer)
        {
            lock (observers)
            {
                observers.Add(observer);
            }
        }

        public void Detach(IObserver observer)
        {
            lock (observers)
            {
                observers.Remove(observer);
            }
        }

        public void Notify(string mode, object data)
        {
            IObserver[] current;
            lock (observers)
            {
                current = observers.ToArray();
            }
            foreach (IObserver observer in current)
            {
                observer.Update(this, mode, data);
            }
        }

        #endregion
    }
}
