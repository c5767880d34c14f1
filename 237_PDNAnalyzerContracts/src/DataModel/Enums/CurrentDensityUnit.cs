namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    /// <summary>
    /// Represents the current density unit of measurement.
    /// </summary>
    public enum CurrentDensityUnit
    {
        /// <summary>
        /// Amples per meter square
        /// </summary>
        APerM2,

        /// <summary>
        /// Amples per millimeter square
        /// </summary>
        APerMM2,

        /// <summary>
        /// Amples per mil square
        /// </summary>
        APerMil2
    }
}
