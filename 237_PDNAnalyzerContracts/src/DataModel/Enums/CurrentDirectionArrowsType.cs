namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    /// <summary>
    /// Represents the visualise current density arrows option.
    /// </summary>
    public enum CurrentDirectionArrowsType
    {
        /// <summary>
        /// No drawing the current density arrows and noise filter is on.
        /// </summary>
        NoDrawSuppressionOn,

        /// <summary>
        /// No drawing the current density arrows and noise filter is off.
        /// </summary>
        NoDrawSuppressionOff,

        /// <summary>
        /// Drawing the current density arrows with noise filter.
        /// </summary>
        DrawWithSuppression,

        /// <summary>
        /// Drawing the current density arrows with no noise filter.
        /// </summary>
        DrawWithNoSuppression
    }
}
