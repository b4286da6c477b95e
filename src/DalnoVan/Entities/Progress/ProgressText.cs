#region Usings

using System;

#endregion

namespace DalnoVan.Entities.Progress
{
    /// <summary>
    /// A line of progress: what is done, and the resource it is done to. Two lines with the same
    /// text and resource are equal.
    /// </summary>
    public class ProgressText
    {
        #region Fields

        /// <summary>
        /// A blank line.
        /// </summary>
        public static readonly ProgressText Empty = new ProgressText(string.Empty, string.Empty);

        private readonly string text;
        private readonly string resource;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes new instance of the ProgressText class.
        /// </summary>
        /// <param name="text">What is done</param>
        /// <param name="resource">The folder, file or task it is done to</param>
        public ProgressText(string text, string resource)
        {
            this.text = text;
            this.resource = resource;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets what is done.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Gets the folder, file or task it is done to.
        /// </summary>
        public string Resource
        {
            get { return resource; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes a line of the text alone.
        /// </summary>
        public static explicit operator ProgressText(string text)
        {
            return new ProgressText(text, string.Empty);
        }

        public static bool operator ==(ProgressText left, ProgressText right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ProgressText left, ProgressText right)
        {
            return !Equals(left, right);
        }

        public override bool Equals(object obj)
        {
            ProgressText other = obj as ProgressText;
            return !ReferenceEquals(other, null) && text == other.text && resource == other.resource;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(text, resource);
        }

        #endregion
    }
}
