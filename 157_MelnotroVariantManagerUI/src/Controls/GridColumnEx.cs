/*
 * A DevExpress grid column that carries a ColumnHolderViewModel in Source, copies its own fixed
 * state into that model's IsPinned flag and then raises FixedChanged. Its HasRightSibling value is
 * forced to true.
 */
using Melnotro.VariantManager.UI.ViewModels.Columns;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.VariantManager.UI.Controls;

public class GridColumnEx : GridColumn
{
    static GridColumnEx()
    {
        SourceProperty = DependencyProperty.Register("Source", typeof(ColumnHolderViewModel), typeof(GridColumnEx), new PropertyMetadata(null));
        // The default is true, and the coerce callback returns true whatever value is set, so
        // HasRightSibling stays true for every GridColumnEx.
        FrameworkPropertyMetadata hasRightSiblingMetadata = new FrameworkPropertyMetadata(true, (DependencyObject d, DependencyPropertyChangedEventArgs e) => ((GridColumnEx)d).OnHasRightSiblingChanged(), CoerceAlwaysHasRightSibling);
        BaseColumn.HasRightSiblingProperty.OverrideMetadata(typeof(GridColumnEx), hasRightSiblingMetadata);
    }

    public event EventHandler FixedChanged;

    public static readonly DependencyProperty SourceProperty;

    private static object CoerceAlwaysHasRightSibling(DependencyObject d, object baseValue)
    {
        return true;
    }

    public ColumnHolderViewModel Source
    {
        get => (ColumnHolderViewModel)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    protected override void OnFixedChanged()
    {
        base.OnFixedChanged();

        if (Source != null)
        {
            // Any fixed style other than None counts as pinned. With no Source, only the event
            // fires.
            Source.IsPinned = Fixed != FixedStyle.None;
        }

        FixedChanged?.Invoke(this, null);
    }
}
