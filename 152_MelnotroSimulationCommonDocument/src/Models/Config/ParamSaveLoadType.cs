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

        LoadProfile,

        // Other versions' names: the start of a simulation loads the settings, and loading a stored
        // result keeps the defaults as a profile's load does.
        SimulationStart = Load,
        LoadKeepDefault = LoadProfile
    }
}
