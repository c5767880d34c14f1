using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Module.PcbIntegrations;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Mask;

/// <summary>
/// A solder-mask expansion rule. A new rule starts from the default expansion, which the module
/// reads once from the PCB server (UpdateDefaultValue) when it starts.
/// </summary>
public class SolderMaskExpansionData : RuleData, ISolderMaskExpansionData
{
    /// <summary>4 mil until the PCB server has given its own default.</summary>
    public static LengthValue DefaultExpansion { get; private set; } = 4 * Length.Mil;

    public SolderMaskExpansionData()
    {
        Expansion = DefaultExpansion;
        Top = DefaultExpansion;
        Bottom = DefaultExpansion;
        TopAndBottomLinked = true;
    }

    public override RuleType RuleType => RuleType.SolderMaskExpansion;

    public LengthValue Expansion { get; set; }
    public LengthValue Top { get; set; }
    public LengthValue Bottom { get; set; }
    public bool TopAndBottomLinked { get; set; }
    public bool TentingTop { get; set; }
    public bool TentingBottom { get; set; }
    public bool FromHoleEdge { get; set; }

    /// <summary>
    /// Takes the expansion of a fresh solder-mask rule from the PCB server's rule factory; without
    /// a server (or a rule of that kind) the default stays as it was.
    /// </summary>
    public static void UpdateDefaultValue()
    {
        if (PCB.GlobalVars.PCBServer?.PCBRuleFactory(RT_PCB.TRuleKind.eRule_SolderMaskExpansion) is RT_PCB.IPCB_SolderMaskExpansionRule rule)
        {
            DefaultExpansion = PcbHelper.CoordToMils(rule.GetState_Expansion()) * Length.Mil;
        }
    }
}
