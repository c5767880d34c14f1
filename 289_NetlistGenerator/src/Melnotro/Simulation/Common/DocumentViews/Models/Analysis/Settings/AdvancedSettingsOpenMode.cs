/*
 * Declares four modes numbered 0 to 3, with no Display labels unlike the neighbouring enums.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    public enum AdvancedSettingsOpenMode
    {
        General = 0,
        GlobalParameters = 1,
        Sensitivity = 2,
        Advanced = 3
    }
}
