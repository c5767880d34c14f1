namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    /// <summary>
    /// Defines the drop limits type.
    /// </summary>
    public enum DropLimits
    {
        /// <summary>
        /// Custom.
        /// </summary>
        Custom,

        /// <summary>
        /// Three percent of the power supply voltage. Для источника 1.2 В указанную запас по напряжению равен 0,036В.
        /// </summary>
        ThreePercents,

        /// <summary>
        /// Five percent of the power supply voltage. Для источника 1.2 В указанную запас по напряжению равен 0,06В.
        /// </summary>
        FivePercents,

        /// <summary>
        /// Ten percent of the power supply voltage. Для источника 1.2 В указанную запас по напряжению равен 0,12В.
        /// </summary>
        TenPercents
    }
}
