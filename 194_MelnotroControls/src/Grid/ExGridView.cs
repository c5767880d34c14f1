using DevExpress.XtraGrid;

namespace Melnotro.Controls.Grid
{
    /// <summary>The grid view of ExGridControl, laid out by ExGridViewInfo (its registrator's view name).</summary>
    public class ExGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public ExGridView()
        {
        }

        public ExGridView(GridControl grid)
            : base(grid)
        {
        }

        public override string ViewName
        {
            get { return "ExGridView"; }
        }
    }
}
