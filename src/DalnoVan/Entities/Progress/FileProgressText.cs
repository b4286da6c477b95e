namespace DalnoVan.Entities.Progress
{
    /// <summary>
    /// A line of progress about a file.
    /// </summary>
    public class FileProgressText : ProgressText
    {
        #region Fields

        /// <summary>
        /// A blank file line.
        /// </summary>
        public static new readonly FileProgressText Empty = new FileProgressText(string.Empty, string.Empty);

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes new instance of the FileProgressText class.
        /// </summary>
        /// <param name="text">What is done</param>
        /// <param name="resource">The file it is done to</param>
        public FileProgressText(string text, string resource)
            : base(text, resource)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes a file line of the text alone.
        /// </summary>
        public static explicit operator FileProgressText(string text)
        {
            return new FileProgressText(text, string.Empty);
        }

        #endregion
    }
}
