using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters
{
    /// <summary>
    /// The first cell of a clearance table row: the name of the kind of object the row is for
    /// (track, pad, via ...). It is not edited.
    /// </summary>
    internal class ClearancePrimitiveTypeValueCellViewModel : GridCellSourceViewModel
    {
        private readonly INamedViewModel row;

        public ClearancePrimitiveTypeValueCellViewModel(INamedViewModel row)
            : base(row)
        {
            this.row = row;
        }

        public override string TextData => row.Name;

        public override object GetValue() => row.Name;

        public override void SetValue(object value)
        {
        }
    }
}
