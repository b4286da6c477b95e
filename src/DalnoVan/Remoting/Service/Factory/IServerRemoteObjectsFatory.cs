#region Usings

using DalnoVan.Remoting.Service.Interfaces;

#endregion

namespace DalnoVan.Remoting.Service.Factory
{
    /// <summary>
    /// The objects that the service shares with the GUI.
    /// </summary>
    public interface IServerRemoteObjectsFatory
    {
        /// <summary>
        /// Gets the account manager.
        /// </summary>
        IServiceAccountInfoManager ServiceAccountInfoManager { get; }

        /// <summary>
        /// Gets the progress manager.
        /// </summary>
        IServiceProgressManager ProgressManager { get; }

        /// <summary>
        /// Gets what the GUI tells the service.
        /// </summary>
        GuiServiceCommunication GuiServiceCommunication { get; }

        /// <summary>
        /// Gets the sender of client messages to the GUI.
        /// </summary>
        MessageSenderManager MessageSenderManager { get; }

        /// <summary>
        /// Gets what the service knows of the GUI client.
        /// </summary>
        BAClient BAClient { get; }
    }
}
