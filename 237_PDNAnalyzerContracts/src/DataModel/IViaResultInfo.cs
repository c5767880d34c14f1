namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Представляет информацию о результате проверки стэка vias.
    /// </summary>
    public interface IViaResultInfo
    {
        /// <summary>
        /// Gets the name of the net.
        /// </summary>
        string Net { get; }

        /// <summary>
        /// Gets the position x coordinate.
        /// </summary>
        double X { get; }

        /// <summary>
        /// Gets the position y coordinate.
        /// </summary>
        double Y { get; }

        /// <summary>
        /// Gets the name of the start layer.
        /// </summary>
        string StartLayer { get; }

        /// <summary>
        /// Gets the name of the end layer.
        /// </summary>
        string EndLayer { get; }

        /// <summary>
        /// Gets the start layer voltage.
        /// </summary>
        double StartVoltage { get; }

        /// <summary>
        /// Gets the end layer voltage.
        /// </summary>
        double EndVoltage { get; }

        /// <summary>
        /// Gets the current, A.
        /// </summary>
        double Current { get; }

        /// <summary>
        /// Gets the current density.
        /// </summary>
        double CurrentDensity { get; }

        /// <summary>
        /// Gets the via size.
        /// </summary>
        double HoleDiameter { get; }
    }

}
