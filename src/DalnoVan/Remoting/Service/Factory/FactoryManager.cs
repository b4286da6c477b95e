#region Usings

using DalnoVan.Known.Objects.Framework;

#endregion

namespace DalnoVan.Remoting.Service.Factory
{
    /// <summary>
    /// Holds the factory of the objects that the GUI reaches.
    /// </summary>
    public class FactoryManager : Singleton<FactoryManager>
    {
        #region Fields

        private readonly IServerRemoteObjectsFatory serverRemoteObjectsFatory = new ServerRemoteObjectsFatory();

        #endregion

        #region Constructors

        private FactoryManager()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the factory of the objects that the GUI reaches.
        /// </summary>
        public IServerRemoteObjectsFatory ServerRemoteObjectsFatory
        {
            get { return serverRemoteObjectsFatory; }
        }

        #endregion
    }
}
