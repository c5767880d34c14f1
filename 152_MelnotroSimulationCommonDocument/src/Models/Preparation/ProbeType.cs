namespace Melnotro.Simulation.Common.DocumentViews.Models.Preparation
{
    /// <summary>
    /// Defines the probe types.
    /// </summary>
    public enum ProbeType
    {
        /// <summary>
        /// VoltageDifference probes involve two points, which is why removal takes a pair of probe
        /// sources.
        /// </summary>
        Voltage,
        Current,
        Power,
        VoltageDifference
    }
}
