namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    /// <summary>
    /// Analysis settings window open modes
    /// </summary>
    public enum AdvancedSettingsOpenMode
    {
        /// <summary>
        /// General settings
        /// </summary>
        General = 0,

        /// <summary>
        /// Global Parameters
        /// </summary>
        GlobalParameters = 1,

        /// <summary>
        /// Sensitivity analysis
        /// </summary>
        Sensitivity = 2,

        /// <summary>
        /// Advanced settings
        /// </summary>
        Advanced = 3
    }
}
