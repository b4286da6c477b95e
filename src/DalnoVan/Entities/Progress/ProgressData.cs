namespace DalnoVan.Entities.Progress
{
    /// <summary>
    /// The progress the GUI shows: the folder line, the file line and the sizes.
    /// </summary>
    public class ProgressData
    {
        #region Constructors

        /// <summary>
        /// Initializes new instance of the ProgressData class, with nothing set.
        /// </summary>
        public ProgressData()
        {
        }

        /// <summary>
        /// Initializes new instance of the ProgressData class holding the same parts as source.
        /// </summary>
        public ProgressData(ProgressData source)
        {
            Folder = source.Folder;
            File = source.File;
            Progress = source.Progress;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the folder line.
        /// </summary>
        public ProgressText Folder { get; set; }

        /// <summary>
        /// Gets/Sets the file line.
        /// </summary>
        public FileProgressText File { get; set; }

        /// <summary>
        /// Gets/Sets the sizes.
        /// </summary>
        public ProcessedSizeProgressData Progress { get; set; }

        #endregion
    }
}
