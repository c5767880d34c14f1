/*
 * CopyFrom makes this rule match another via rule by overwriting every limit and replacing the
 * template list. The interface exposes that list read-only, while the class lets callers edit it.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A routing via style rule: the via kind, its diameter and hole size limits and the pad/via
/// templates it may use.
/// </summary>
public class RoutingViasData : RuleData, IRoutingViasData
{
    public override RuleType RuleType => RuleType.RoutingVias;

    public List<IRoutingViasTemplateData> Templates { get; } = new();
    IReadOnlyList<IRoutingViasTemplateData> IRoutingViasData.Templates => Templates;
    public RoutingViaType ViaType { get; set; }
    public LengthValue ViaDiameterMin { get; set; }
    public LengthValue ViaDiameterMax { get; set; }
    public LengthValue ViaDiameterPreferred { get; set; }
    public LengthValue ViaHoleSizeMin { get; set; }
    public LengthValue ViaHoleSizeMax { get; set; }
    public LengthValue ViaHoleSizePreferred { get; set; }

    public bool CopyFrom(IRuleData source)
    {
        // A source of any other rule type gives false and changes nothing.
        if (source is not RoutingViasData rule)
        {
            return false;
        }
        ViaType = rule.ViaType;
        ViaDiameterMin = rule.ViaDiameterMin;
        ViaDiameterMax = rule.ViaDiameterMax;
        ViaDiameterPreferred = rule.ViaDiameterPreferred;
        ViaHoleSizeMin = rule.ViaHoleSizeMin;
        ViaHoleSizeMax = rule.ViaHoleSizeMax;
        ViaHoleSizePreferred = rule.ViaHoleSizePreferred;
        // The list is cleared and refilled in place because Templates has no setter. The entries
        // added are the source's own template objects, so both rules then share them.
        Templates.Clear();
        Templates.AddRange(rule.Templates);
        return true;
    }
}
