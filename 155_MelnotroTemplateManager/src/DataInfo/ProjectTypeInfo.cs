using System;

namespace Melnotro.TemplateManager.DataInfo
{
    /// <summary>
    /// Pairs a project kind name with the file extension used to find local templates of that kind.
    /// </summary>
    public class ProjectTypeInfo
    {
        #region Properties
        /// <summary>
        /// Gets the kind
        /// </summary>
        public String Kind { get; }
        /// <summary>
        /// Gets the file extension
        /// </summary>
        public String FileExtension { get; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes the object
        /// </summary>
        /// <param name="kind">The project kind</param>
        /// <param name="fileExtension">The file extension</param>
        public ProjectTypeInfo(String kind, String fileExtension)
        {
            // The extension should include the leading dot, since it is used both as a "*" pattern
            // and as a suffix check.
            this.Kind = kind;
            this.FileExtension = fileExtension;
        }
        #endregion
    }
}
