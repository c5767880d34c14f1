namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Returns information about a copy of a file
    /// </summary>
    public struct FileInfo
    {
        /// <summary>
        /// FileInfo type constructor
        /// </summary>
        /// <param name="fileType">information about the location of the original of the file</param>
        /// <param name="filePath">Path to the copy it's self</param>
        public FileInfo(string fileType, string filePath)
        {
            // A struct must assign both auto-properties before the constructor returns. As a value
            // type, copies of FileInfo are independent, so setting a property on a copy leaves the
            // original unchanged.
            FileType = fileType;
            FilePath = filePath;
        }

        /// <summary>
        /// Returns information about the original's location,
        /// the exact information depends on the device hosting the MCAD Assistant
        /// </summary>
        public string FileType
        {
            get;
            set;
        }

        /// <summary>
        /// Path to the copy of the original file
        /// </summary>
        public string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Overload of the ToString method of the class
        /// </summary>
        /// <returns>All the information within the FileInfo class</returns>
        public override string ToString()
        {
            // Joined with a single space and no escaping, so a path that contains spaces cannot be
            // split back apart reliably.
            return FileType + " " + FilePath;
        }
    }
}
