#region Usings

using DalnoVan.Remoting.Service.Interfaces;

#endregion

namespace DalnoVan.Remoting.Service.Factory
{
    /// <summary>
    /// Makes each object that the service shares with the GUI once. The GUI is another program,
    /// which reached them through .NET Remoting; here they are plain objects of the process.
    /// </summary>
    public class ServerRemoteObjectsFatory : IServerRemoteObjectsFatory
    {
        #region Fields

        private readonly IServiceAccountInfoManager serviceAccountInfoManager = new ServiceAccountInfoManager();
        private readonly IServiceProgressManager progressManager = new ServiceProgressManager();
        private readonly GuiServiceCommunication guiServiceCommunication = new GuiServiceCommunication();
        private readonly MessageSenderManager messageSenderManager = new MessageSenderManager();
        private readonly BAClient baClient = new BAClient();

        #endregion

        #region IServerRemoteObjectsFatory

        public IServiceAccountInfoManager ServiceAccountInfoManager
        {
            get { return serviceAccountInfoManager; }
        }

        public IServiceProgressManager ProgressManager
        {
            get { return progressManager; }
        }

        public GuiServiceCommunication GuiServiceCommunication
        {
            get { return guiServiceCommunication; }
        }

        public MessageSenderManager MessageSenderManager
        {
            get { return messageSenderManager; }
        }

        public BAClient BAClient
        {
            get { return baClient; }
        }

        #endregion
    }
}
