namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    /// <summary>
    /// Represents the источник conductivity type.
    /// </summary>
    public enum ConductivitySourceType
    {
        /// <summary>
        /// Использовать медь Pure copper.
        /// </summary>
        PureCopper,

        /// <summary>
        /// Использовать медь PCB copper.
        /// </summary>
        PCBCopper,
 
        /// <summary>
        /// Сделать Custom.
        /// </summary>
        Custom
    }
}
