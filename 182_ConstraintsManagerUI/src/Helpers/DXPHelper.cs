/*
 * Reports whether host PCB options and feature flags are on, with each method fetching the
 * client's internal options afresh and reading one named entry.
 */
using RT_ClientServerInterface;

namespace ConstraintsManager.UI.Helpers;

public static class DXPHelper
{
    public static bool IsPad_PasteMask_Percentage()
    {
        var optionName = "PCB.PasteMask.Percentage";
        IInternalOptions internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
        // OptionExists is checked first, so an absent option reads as false.
        return internalOptions.OptionExists(optionName) && internalOptions.ReadBoolean(optionName);
    }

    public static bool IsPCBRulesCheckReturnPathViaAvailable()
    {
        return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Rules.CheckReturnPathVia", false);
    }

    public static bool IsPCBRulesDiffpairPhaseMatchingAvailable()
    {
        return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Rules.DiffpairPhaseMatching", false);
    }
    
    public static bool IsPCBRulesCheckReturnPathViaDetectionAvailable()
    {
        return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Rules.ReturnPathViaDetection", false);
    }
}
