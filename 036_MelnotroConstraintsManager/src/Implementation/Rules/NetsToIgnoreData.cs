/*
 * Rule data for the nets-to-ignore rule type, which has no settings of its own. Copying relies
 * entirely on the base class, and both state builders return empty lists, so no property of this
 * type takes part in change tracking.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class NetsToIgnoreData : BaseRuleData
{
    public override RuleType RuleType => RuleType.NetsToIgnore;

    public NetsToIgnoreData() { }

    public NetsToIgnoreData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        var copy = new NetsToIgnoreData(defaultSource);
        CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>();
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws InvalidCastException when source is a different rule type.
        var typedSource = (NetsToIgnoreData)source;
        return new List<PropertyState>();
    }
}
