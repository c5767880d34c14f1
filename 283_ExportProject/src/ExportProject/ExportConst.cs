namespace ExportProject
{
    /// <summary>
    /// contains the constant declarations for the Export class
    /// </summary>
    public class ExportConst
    {
        /// <summary>
        /// Schematic Model Version
        /// </summary>
        public const int SchematicModelVersion = 15;
        /// <summary>
        /// PCB Model Version
        /// </summary>
        public const int PcbModelVersion = 10;
        /// <summary>
        /// Dictionary Model Version
        /// </summary>
        public const int DictionaryModelVersion = 7;
        /// <summary>
        /// Drc Model Version
        /// </summary>
        public const int DrcModelVersion = 11;
        /// <summary>
        /// Variant Model Version
        /// </summary>
        public const int VariantModelVersion = 2;
    }
}
