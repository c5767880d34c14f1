namespace Melnotro.Melmedex.Exporter
{
    /// <summary>
    /// Length units used for export
    /// </summary>
    public enum LengthUnit
    {
        /// <summary>
        /// The explicit values cross the COM boundary and may be stored in saved XML settings, so
        /// they must not be renumbered.
        /// </summary>
        Mils = 0,
        Millimeters = 1,
        Meters = 2,
    }
}
