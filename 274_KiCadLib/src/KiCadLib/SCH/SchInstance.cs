/*
 * Holds one symbol instance's path, reference, optional unit, value and footprint, plus the Uuid
 * inherited from SchItemBase.
 */
namespace KiCadLib.SCH
{
    internal class SchInstance : SchItemBase
    {
        #region Properties

        public string Path { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// The constructor assigns nothing, so this stays null until it is set.
        /// </summary>
        public int? Unit { get; set; }

        public string Value { get; set; }

        public string Footprint { get; set; }

        #endregion

        public SchInstance()
        {
        }
    }
}
