/*
 * Typed hierarchical collection of electrical net rows; all behaviour comes from its generic base.
 */
using ConstraintsManager.UI.ViewModels.Common.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets;

public class ElectricalNetsItemCollection : BaseHierarchicalConstraintItemCollection<ElectricalNetsItemViewModel>
{
    public ElectricalNetsItemCollection()
    {
    }
}
