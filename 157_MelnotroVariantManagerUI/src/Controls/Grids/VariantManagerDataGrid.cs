/*
 * Shows a grid whose cells display per-cell view models instead of row properties. A custom column
 * gets or creates a MappedValue keyed by its header and the row item, then binds a ContentControl
 * to it. The collection keeps a dictionary beside its observable list, and the two must change
 * together. The grid clears selection on Escape and cancels edits on Ctrl+V or Ctrl+X. It starts
 * editing when exactly one cell is selected and extends selection to whole rows from the first two
 * columns.
 */
#nullable disable

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Variants;

namespace Melnotro.VariantManager.UI.Controls.Grids;

/// <summary>
/// MappedValueCollection must be set before cells are generated, because GenerateElement uses it
/// without a null check.
/// </summary>
internal class CustomBoundColumn : DataGridTemplateColumn
{
    public MappedValueCollection MappedValueCollection { get; set; }

    public bool IsPinned { get; set; }

    public int OrderIndex { get; set; }

    public DataGrid GetDataGridOwner => base.DataGridOwner;

    protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
    {
        ContentControl contentControl = new ContentControl();

        // Two columns with equal headers share one MappedValue per row. Regenerating a cell reuses
        // the existing object and keeps its values.
        MappedValue mappedValue = MappedValueCollection.ReturnIfExistAddIfNot(cell.Column.Header, dataItem);
        // With 5 items, the item at index 4 gives 4 == 5 - 1, which is true. An item that is not
        // found gives -1, which matches only when Items is empty.
        mappedValue.IsLastRowValue = DataGridOwner.Items.IndexOf(dataItem) == DataGridOwner.Items.Count - 1;
        Binding biningMappedValue = new Binding { Source = mappedValue };

        // GenerateEditingElement calls this same method, so display and editing elements differ
        // only in this template choice.
        contentControl.ContentTemplate = cell.IsEditing
            ? GetCellEditingDataTemplate(cell, dataItem)
            : this.CellTemplate;

        contentControl.SetBinding(ContentControl.ContentProperty, biningMappedValue);
        return contentControl;
    }

    private DataTemplate GetCellEditingDataTemplate(ContentControl cell, object dataItem)
    {
        // A set CellEditingTemplateSelector wins over CellEditingTemplate. The cell is passed as
        // the container, so selectors can search its resources.
        return this.CellEditingTemplateSelector is not null
            ? CellEditingTemplateSelector.SelectTemplate(dataItem, cell)
            : CellEditingTemplate;
    }

    protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
    {
        return GenerateElement(cell, dataItem);
    }
}

public class MappedValue : ViewModelBase, IMappedValue
{
    private object rowBinding;
    private object columnBinding;
    private object value;
    private bool isLastRowValue;
    private bool isSupportNavigation;
    private ICommand navigationCommand;
    private IList values;
    private bool isCustomValue;
    private bool isGroupValue;

    public object ColumnBinding
    {
        get => columnBinding;
        set => Set(ref columnBinding, value);
    }

    public object RowBinding
    {
        get => rowBinding;
        set => Set(ref rowBinding, value);
    }

    public bool IsLastRowValue
    {
        get => isLastRowValue;
        set => Set(ref isLastRowValue, value);
    }

    public object Value
    {
        get => value;
        set => Set(ref this.value, value);
    }

    /// <summary>
    /// Свойство применяется для отображения Value в случае если необходимо отобразить данные которых нет в Values
    /// </summary>
    public bool IsCustomValue
    {
        get => isCustomValue;
        set => Set(ref isCustomValue, value);
    }

    /// <summary>
    /// Свойство отображает, что параметр в ячейке групповой
    /// </summary>
    public bool IsGroupValue
    {
        get => isGroupValue;
        set => Set(ref isGroupValue, value);
    }

    /// <summary>
    /// Свойство позволяет нажатием синхронизировать имя в ячейке с окружением (Figure 3-259. Component Parameter Sync)
    /// </summary>
    public bool IsSupportNavigation
    {
        get => isSupportNavigation;
        set => Set(ref isSupportNavigation, value);
    }

    public ICommand NavigationCommand
    {
        get => navigationCommand;
        set => Set(ref navigationCommand, value);
    }

    public IList Values
    {
        get => values;
        set => Set(ref values, value);
    }

    /// <summary>
    /// Copies all content properties but leaves ColumnBinding and RowBinding alone, so the target
    /// keeps its dictionary key. Values ends up as the same list reference.
    /// </summary>
    public void CopyProperties(MappedValue mappedValue)
    {
        Value = mappedValue.Value;
        Values = mappedValue.Values;
        IsCustomValue = mappedValue.IsCustomValue;
        IsGroupValue = mappedValue.IsGroupValue;
        IsSupportNavigation = mappedValue.IsSupportNavigation;
        NavigationCommand = mappedValue.NavigationCommand;
        IsLastRowValue = mappedValue.IsLastRowValue;
    }
}

/// <summary>
/// The dictionary is updated only by ReturnIfExistAddIfNot, RemoveByColumn and RemoveByRow, so
/// items should not be added or removed by other means.
/// </summary>
public class MappedValueCollection : ObservableCollectionEx<MappedValue>
{
    private readonly Dictionary<(object columnBinding, object rowBinding), MappedValue> cachedItemsDictionary = new();

    public bool Exist(object columnBinding, object rowBinding)
    {
        if (cachedItemsDictionary.ContainsKey((columnBinding, rowBinding)))
        {
            return true;
        }

        return false;
    }

    public MappedValue GetValue(object columnBinding, object rowBinding)
    {
        if (!Exist(columnBinding, rowBinding))
        {
            return null;
        }

        return cachedItemsDictionary[(columnBinding, rowBinding)];
    }

    public MappedValue ReturnIfExistAddIfNot(object columnBinding, object rowBinding)
    {
        if (Exist(columnBinding, rowBinding))
        {
            return cachedItemsDictionary[(columnBinding, rowBinding)];
        }

        MappedValue mappedValue = new MappedValue { ColumnBinding = columnBinding, RowBinding = rowBinding };

        // The Exist check above keeps the dictionary's Add from throwing on a duplicate key.
        Add(mappedValue);
        cachedItemsDictionary.Add((columnBinding, rowBinding), mappedValue);

        return mappedValue;
    }

    public void RemoveByColumn(object columnBinding)
    {
        // Matches entries by reference (== on object). ToList takes a snapshot because removing
        // from the collection while enumerating it would throw.
        foreach (MappedValue item in this.Where(mappedValue => mappedValue.ColumnBinding == columnBinding)
                                         .ToList())
        {
            cachedItemsDictionary.Remove((item.ColumnBinding, item.RowBinding));
            Remove(item);
        }
    }

    public void RemoveByRow(object rowBinding)
    {
        foreach (MappedValue item in this.Where(mappedValue => mappedValue.RowBinding == rowBinding).ToList())
        {
            cachedItemsDictionary.Remove((item.ColumnBinding, item.RowBinding));
            Remove(item);
        }
    }
}

public class VariantManagerDataGrid : DataGrid
{
    /// <summary>
    /// True only while SelectRows sets a row's IsSelected, which raises OnSelectedCellsChanged
    /// again. The handler returns early during that time, so it does not recurse.
    /// </summary>
    private bool isRunSelectingRows;

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
        base.OnPreviewKeyDown(e);

        switch (e.Key)
        {
            case Key.Escape:
            {
                UnselectAllCells();
                CurrentItem = null;
                break;
            }
            case Key.V:
            case Key.X:
            {
                // The preview event tunnels, so the open edit is cancelled, without committing,
                // before the key reaches the cell's editor.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    CancelEdit();
                }

                break;
            }
        }
    }

    protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
    {
        base.OnSelectedCellsChanged(e);

        if (isRunSelectingRows)
        {
            return;
        }

        BeginEditOneCell();
        SelectRows();
    }

    private void BeginEditOneCell()
    {
        if (SelectedCells.Count == 1) //Если в выделенных ячейка одна включаем редактирование
        {
            BeginEdit();
        }
    }

    private void SelectRows()
    {
        // Covers column indexes 0 and 1, and also -1 when CurrentColumn is null. Example: current
        // column 1 with cells in items 2 and 7 selects rows 2 and 7.
        if (Columns.IndexOf(CurrentColumn) < 2)
        {
            foreach (object item in SelectedCells.Select(cellInfo => cellInfo.Item))
            {
                int itemIndex = Items.IndexOf(item);

                // Only generated rows have containers. A virtualized off-screen row gives null and
                // is left unselected.
                DataGridRow row = (DataGridRow)ItemContainerGenerator.ContainerFromIndex(itemIndex);
                if (row != null)
                {
                    isRunSelectingRows = true;
                    row.IsSelected = true;
                    isRunSelectingRows = false;
                }
            }
        }
    }
}
