using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.UI.Controls.Grids;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Common;

namespace Melnotro.VariantManager.UI.ViewModels.Variants;

/// <summary>
/// One variant slot ("OptionN") of a component or group row of the variants grid: once a variant's
/// column is assigned to the slot, it shows the row's cell of that column (the part or option the
/// row takes in the variant).
/// </summary>
public class VariantComponentRowHolderViewModel : NotifyPropertyChangedBase
{
    private readonly BaseVariantComponentViewModel row;
    private readonly IRowToColumnMapSource rowToColumnMapSource;

    public VariantComponentRowHolderViewModel(string header, BaseVariantComponentViewModel row, IRowToColumnMapSource rowToColumnMapSource)
    {
        Header = header;
        this.row = row;
        this.rowToColumnMapSource = rowToColumnMapSource;
    }

    public string Header { get; }

    public VariantViewModel Variant { get; private set; }

    public bool IsModelAssigned => Variant != null;

    public MappedValue Cell => Variant == null ? null : rowToColumnMapSource.RowToColumnMap.ReturnIfExistAddIfNot(Variant, row);

    public object Value => Cell?.Value;

    /// <summary>The cell's value as the row shows it.</summary>
    public string Name => Variant == null ? null : row.GetDisplayValue(Cell);

    public void AssignVariant(VariantViewModel variant)
    {
        Variant = variant;
        OnPropertyChanged(nameof(IsModelAssigned));
        UpdateName();
    }

    public void UnAssignOption() => AssignVariant(null);

    public void UpdateName()
    {
        OnPropertyChanged(nameof(Value));
        OnPropertyChanged(nameof(Name));
    }
}
