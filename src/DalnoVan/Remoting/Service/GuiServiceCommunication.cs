namespace DalnoVan.Remoting.Service
{
    /// <summary>
    /// What the GUI tells the service.
    /// </summary>
    public class GuiServiceCommunication
    {
        #region Properties

        /// <summary>
        /// Gets/Sets whether the machine shuts down when a backup or restore ends.
        /// </summary>
        public bool IsShutdownChecked { get; set; }

        #endregion
    }
}
