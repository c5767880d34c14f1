/*
 * Specializes the hierarchical constraint item collection for physical items, adding nothing.
 */
using ConstraintsManager.UI.ViewModels.Common.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Physical
{
    public class PhysicalItemCollection : BaseHierarchicalConstraintItemCollection<PhysicalItemViewModel>
    {

    }
}
