/*
 * Grid row contract notified of selection changes through an untyped sequence of cells, plus a
 * default-cell flag.
 */
using System.Collections;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    public interface IFixedRow
    {
        void FixedRowSelectionChanged(IEnumerable cells);

        bool IsActiveDefaultCell { get; set; }
    }
}
