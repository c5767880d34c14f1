namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
    /// <summary>
    /// Save\Load operation types
    /// </summary>
    public enum ParamSaveLoadType
    {
        /// <summary>
        /// LoadProfile differs from Load in that it loads a stored profile rather than a parameter
        /// file.
        /// </summary>
        Load,

        Save,

        LoadProfile

    }
}
