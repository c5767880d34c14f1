using System;
using System.Windows.Data;
using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// Base of the grid's columns: header, band, width, the binding a grid column shows the rows'
/// value with (made once), and whether a row's cell may be edited.
/// </summary>
public abstract class ColumnBase : NotifyPropertyChangedBase, IColumn
{
    private Binding dataSource;
    private string parentHeader;
    private double? width;

    public abstract string Header { get; }

    public abstract string FiledName { get; }

    public string ParentHeader
    {
        get => parentHeader;
        set => Set(ref parentHeader, value);
    }

    public double? Width
    {
        get => width;
        set => Set(ref width, value);
    }

    public virtual bool CanBeVisible => true;

    public virtual Uri ColumnIconSource => null;

    public virtual string ProviderName => null;

    public virtual bool PreventSplittingParent => false;

    /// <summary>
    /// The binding of the column's cells to a row.
    /// </summary>
    public Binding DataSource => dataSource ??= CreateDataSource();

    protected abstract Binding CreateDataSource();

    public bool IsEditable(object row) => IsEditableFor(row);

    protected virtual bool IsEditableFor(object row) => false;
}
