/*
 * Stores a connection entry's definition as a logical object. Import copies the designator,
 * termination type and entry type from a ConnectionEntry. IsImplementedBy later compares another
 * entry against those copied values.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Rt_SystemDesign;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

public class EntryDefinition : BaseLogicalObject
{
    public int Order { get; set; }
    public TerminationType TerminationType { get; set; }
    public EntryType EntryType { get; set; }
    public string? Designator { get; set; }
    public string? DisplayDesignator { get; set; }
    public string? MatchedHarnessId { get; set; }

    public EntryDefinition(int id)
        : base(id)
    {
    }

    public void Import(ConnectionEntry source)
    {
        // Designator is taken from the entry's DefinedDesignator, while DisplayDesignator is taken
        // from its Designator. Only Designator is used in matching.
        Designator = source.DefinedDesignator;
        DisplayDesignator = source.Designator;
        TerminationType = source.TerminationType;
        EntryType = source.EntryType;
    }

    public bool IsImplementedBy(ConnectionEntry other)
    {
        // The designator comparison ignores case, so "ab" matches "AB". Order, DisplayDesignator
        // and MatchedHarnessId play no part in the match.
        return 
            string.Equals(Designator, other.DefinedDesignator, StringComparison.OrdinalIgnoreCase) && 
            TerminationType == other.TerminationType && 
            EntryType == other.EntryType;
    }

    #region BaseLo implementation

    public override LogicalObjectKind Kind => LogicalObjectKind.EntryDefinition;
    protected override BaseLogicalObject CreateClone(int id) => new EntryDefinition(id);

    public override void Assign(BaseLogicalObject source, Func<int> getId)
    {
    }

    #endregion
}
