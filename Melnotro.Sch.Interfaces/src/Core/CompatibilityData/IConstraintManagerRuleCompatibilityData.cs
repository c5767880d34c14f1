using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.Sch.Interfaces.Core.CompatibilityData
{
    /// <summary>
    /// A compatibility note of the constraint manager's design rules of one kind, limited to the
    /// rules that use one of its unsupported attributes.
    /// </summary>
    public interface IConstraintManagerRuleCompatibilityData : ICompatibilityData
    {
        TRuleKind AssociatedRuleKind { get; }

        bool AreAttributesSupported(IEnumerable<string> attributes);
    }
}
