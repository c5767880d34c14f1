using ConstraintsManager.UI.ViewModels.Common.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair;

/// <summary>
/// Represents a set of nets for use in differential pairs.
/// </summary>
public class ElectricalDiffPairsItemCollection : BaseHierarchicalConstraintItemCollection<ElectricalDiffPairsItemViewModel>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricalDiffPairsItemCollection"/> class.
    /// </summary>
    public ElectricalDiffPairsItemCollection()
    {
    }
}
