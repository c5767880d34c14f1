using ConstraintsManager.UI.ViewModels.Clearances.CellPresenters;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters
{
    /// <summary>
    /// A cell of a clearance table above its diagonal: each pair of kinds is shown once, below it,
    /// so this cell holds no value.
    /// </summary>
    internal class ClearanceNotAvailableValueGridCellViewModel : NotAvailableGridCellSourceViewModel
    {
        public ClearanceNotAvailableValueGridCellViewModel(object sourceObject)
            : base(sourceObject)
        {
        }
    }
}
