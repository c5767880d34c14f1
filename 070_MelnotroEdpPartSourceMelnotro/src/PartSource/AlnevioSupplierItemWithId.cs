using Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource;

/// <summary>
/// A found item with the identity of its manufacturer part, to match it to the part choice asked for.
/// </summary>
public class AlnevioSupplierItemWithId
{
    public AlnevioSupplierItem Item { get; set; }

    public PartId Identifier { get; set; }
}
