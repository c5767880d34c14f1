namespace Melnotro.Simulation.Common.DocumentViews.Models.Preparation
{
    /// <summary>
    /// Defines the simulation source types.
    /// </summary>
    public enum SimSourceType 
    {
        /// <summary>
        /// VSource type.
        /// </summary>
        Voltage,

        /// <summary>
        /// ISource type.
        /// </summary>
        Current,
    }
}
