using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Melnotro.VariantManager.UI.ViewModels.Variants;

namespace Melnotro.VariantManager.UI.ViewModels.Parameters;

/// <summary>
/// One variant slot ("OptionN") of a parameter row: once a variant column is assigned to the slot,
/// it shows and edits the row's value of the parameter in that variant, through the row's cell of
/// the column in the row-to-column map.
/// </summary>
public class ComponentParameterRowHolderViewModel : NotifyPropertyChangedBase
{
    private readonly ComponentParameterViewModel row;
    private readonly IRowToColumnMapSource rowToColumnMapSource;
    private VariantViewModel variant;

    public ComponentParameterRowHolderViewModel(string name, ComponentParameterViewModel row, IRowToColumnMapSource rowToColumnMapSource)
    {
        Name = name;
        this.row = row;
        this.rowToColumnMapSource = rowToColumnMapSource;
    }

    public string Name { get; }

    public bool IsModelAssigned => variant != null;

    public VariantViewModel Variant => variant;

    public ParameterValueViewModel ParameterValue => variant == null ? null : row.GetParameterValueForVariant(variant.DataModel);

    public string Value
    {
        get => ParameterValue?.Value;
        set
        {
            if (variant == null)
            {
                return;
            }

            row.SetValue(rowToColumnMapSource.RowToColumnMap.ReturnIfExistAddIfNot(variant, row), value);
            OnPropertyChanged();
        }
    }

    public void AssignVariant(VariantViewModel variantViewModel)
    {
        variant = variantViewModel;
        if (variant != null)
        {
            rowToColumnMapSource.RowToColumnMap.ReturnIfExistAddIfNot(variant, row).Value = ParameterValue;
        }

        OnPropertyChanged(nameof(IsModelAssigned));
        OnPropertyChanged(nameof(Value));
    }

    public void UnAssignOption() => AssignVariant(null);
}
