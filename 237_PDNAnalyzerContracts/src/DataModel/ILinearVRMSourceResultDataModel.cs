namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA linear voltage regulator source violation in the PDN simulation results.
    /// </summary>
    public interface ILinearVRMSourceResultDataModel : ISourceResultDataModel
    {
        /// <summary>
        /// Gets a linear voltage regulator source device.
        /// </summary>
        ILinearVoltageRegulatorDataModel LinearVRM { get; }

        /// <summary>
        /// Gets the max power dissipation criteria, W.
        /// </summary>
        double MaxPowerDissipationCriteria { get; }

        /// <summary>
        /// Gets the actual power dissipation, W.
        /// </summary>
        double ActualPowerDissipation { get; }

        /// <summary>
        /// Gets the power margin, W.
        /// </summary>
        double PowerMargin { get; }

        /// <summary>
        /// Gets the power margin in percent, %.
        /// </summary>
        double PowerMarginInPercent { get; }

        /// <summary>
        /// Gets a value indicating whether the power dissipation falls under pass criteria.
        /// </summary>
        bool IsPassPowerDissipationCriteria { get; }

    }
}
