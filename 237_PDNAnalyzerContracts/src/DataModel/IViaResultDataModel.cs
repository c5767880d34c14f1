namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA via violation in the PDN simulation results.
    /// </summary>
    public interface IViaResultDataModel
    {
        /// <summary>
        /// Gets the net name.
        /// </summary>
        string Net { get; }

        /// <summary>
        /// Gets the location x coordinate.
        /// </summary>
        double LocationX { get; }

        /// <summary>
        /// Gets the location y coordinate.
        /// </summary>
        double LocationY { get; }

        /// <summary>
        /// Gets the start layer name.
        /// </summary>
        string StartLayer { get; }

        /// <summary>
        /// Gets the end layer name.
        /// </summary>
        string EndLayer { get; }

        /// <summary>
        /// Gets the start layer voltage.
        /// </summary>
        double StartLayerVoltage { get; }

        /// <summary>
        /// Gets the end layer voltage.
        /// </summary>
        double EndLayerVoltage { get; }

        /// <summary>
        /// Gets the current, A.
        /// </summary>
        double Current { get; }

        /// <summary>
        /// Gets the max current density, A/m^2.
        /// </summary>
        double MaxCurrentDensity { get; }

        /// <summary>
        /// Gets the max current criteria, A.
        /// </summary>
        double MaxCurrentCriteria { get; }

        /// <summary>
        /// Gets the max current density criteria, A/m^2.
        /// </summary>
        double MaxCurrentDensityCriteria { get; }

        /// <summary>
        /// Gets the size of the via.
        /// </summary>
        double ViaSize { get; }


        /// <summary>
        /// Gets a value indicating whether the current falls under pass criteria.
        /// </summary>
        bool IsPassCriteria { get; }

        /// <summary>
        /// Gets a position of the via.
        /// </summary>
        public ObjectPosition Position { get; }
    }
}
