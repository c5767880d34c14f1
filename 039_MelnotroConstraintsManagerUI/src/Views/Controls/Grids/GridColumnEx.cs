using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids;

// GridColumnEx is column class inherits GridColumn with additional property
// for correct sorting columns per index when columns placed in banded header
public class GridColumnEx : GridColumn
{
    /// <summary>
    /// Marks a column with no assigned order, which ColumnComparer sorts ahead of every indexed
    /// column.
    /// </summary>
    public const int MyVisibleIndexDefault = -1;

    public static readonly DependencyProperty VisibleIndexExProperty =
        DependencyProperty.Register("VisibleIndexEx", typeof(int), typeof(GridColumnEx),
            new PropertyMetadata(MyVisibleIndexDefault,
                (d, e) => ((GridColumnEx)d).OnMyVisibleIndexChanged((int)e.NewValue)));

    private void OnMyVisibleIndexChanged(int newMyVisibleIndex)
    {
    }

    /// <summary>
    /// Ordering key read by ColumnComparer, kept apart from the grid's own VisibleIndex.
    /// </summary>
    public int VisibleIndexEx
    {
        get => (int)GetValue(VisibleIndexExProperty);
        set => SetValue(VisibleIndexExProperty, value);
    }
}
