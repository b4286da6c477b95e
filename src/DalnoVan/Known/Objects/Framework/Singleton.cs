#region Usings

using System;
using System.Threading;

#endregion

namespace DalnoVan.Known.Objects.Framework
{
    /// <summary>
    /// Base of the process-wide objects: one T per process, made on the first read of Instance
    /// through T's non-public constructor.
    /// </summary>
    /// <typeparam name="T">The type that derives from this class.</typeparam>
    public abstract class Singleton<T> where T : class
    {
        #region Fields

        private static readonly Lazy<T> instance =
            new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), true), LazyThreadSafetyMode.ExecutionAndPublication);

        #endregion

        #region Properties

        /// <summary>
        /// Gets the one instance of T; the first read makes it, once, whichever thread reads it.
        /// </summary>
        public static T Instance
        {
            get { return instance.Value; }
        }

        #endregion
    }
}
