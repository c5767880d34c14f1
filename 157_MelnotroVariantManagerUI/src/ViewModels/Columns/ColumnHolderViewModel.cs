using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;

namespace Melnotro.VariantManager.UI.ViewModels.Columns;

/// <summary>
/// One of a grid's fixed variant column slots ("Option1" ... "Option100"): the column bound to the
/// slot's rows, shown while a variant's column is assigned to it. Pinning the grid column pins the
/// assigned variant column.
/// </summary>
public class ColumnHolderViewModel : NotifyPropertyChangedBase
{
    private IColumnViewModel assignedColumn;
    private bool isPinned;

    public ColumnHolderViewModel(string header)
    {
        Header = header;
    }

    /// <summary>The slot's name, the field its grid column binds to in each row.</summary>
    public string Header { get; }

    public bool IsColumnAssigned => assignedColumn != null;

    public bool IsPinned
    {
        get => isPinned;
        set
        {
            if (Set(ref isPinned, value) && assignedColumn != null)
            {
                assignedColumn.IsPinned = value;
            }
        }
    }

    public IColumnViewModel GetAssignedColumn() => assignedColumn;

    public void AssignColumn(IColumnViewModel column)
    {
        assignedColumn = column;
        isPinned = column?.IsPinned ?? false;
        OnPropertyChanged(nameof(IsColumnAssigned));
        OnPropertyChanged(nameof(IsPinned));
    }

    public void UnAssignColumn() => AssignColumn(null);
}
