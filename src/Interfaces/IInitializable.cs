namespace DalnoVan.Service.Business.Interfaces
{
    /// <summary>
    /// Provides the capability to initialize an object before using.
    /// </summary>
    internal interface IInitializable
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        void Ininialize();
    }
}
