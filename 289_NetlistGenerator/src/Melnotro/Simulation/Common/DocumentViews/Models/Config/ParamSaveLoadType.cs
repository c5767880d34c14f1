/*
 * Declares three modes, Load, Save and LoadProfile, numbered 0 to 2.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
    public enum ParamSaveLoadType
    {
        Load = 0,
        Save = 1,
        LoadProfile = 2
    }
}
