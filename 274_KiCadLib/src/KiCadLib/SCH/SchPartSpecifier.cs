namespace KiCadLib.SCH
{
    /// <summary>
    /// Represents a part specifier.
    /// </summary>
    internal class SchPartSpecifier
    {
        #region Properties

        public string LibName { get; set; }

        public string PartName { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Base constructor.
        /// </summary>
        public SchPartSpecifier() { }


        /// <summary>
        /// Constructor with partName parameter.
        /// </summary>
        /// <param name="name">A symbol name.</param>
        public SchPartSpecifier(string name)
        {
            PartName = name;
        }


        /// <summary>
        /// Constructor with specified library file path and part name.
        /// </summary>
        /// <param name="lib">A file name w\o extension.</param>
        /// <param name="name">A symbol name.</param>
        public SchPartSpecifier(string lib, string name)
        {
            LibName = lib;
            PartName = name;
        }
        #endregion

        /// <summary> 
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns> Returns a string that represents the current object.</returns>
        public override string ToString()
        {
            // If LibName is null or empty, only the part name is returned, e.g. "R"; otherwise the
            // result is "Device:R" for LibName "Device".
            if (!string.IsNullOrEmpty(LibName))
                return LibName + ":" + PartName;
            return PartName;
        }
    }
}
