using System.Collections;
using System.Windows.Input;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Controls.Grids;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Melnotro.VariantManager.UI.Models.Enums;

namespace Melnotro.VariantManager.UI.ViewModels.Variants;

/// <summary>
/// A row of the variants grid (a component or a group): its cells, one a variant column, are kept in
/// the grid's row-to-column map; the row's variant slots follow the columns' slots (a variant's
/// Order is its slot).
/// </summary>
public abstract class BaseVariantComponentViewModel : ViewModelBase, IComponentViewModel
{
    /// <summary>The number of variant column slots a grid has.</summary>
    public const int SlotCount = 100;

    private bool isSelected;

    protected BaseVariantComponentViewModel(IVariantManagerDocument document,
        IRowToColumnMapSource rowToColumnMapSource,
        IVariantManagerRepository repository,
        IUIService uiService,
        IMessenger messenger) : base(messenger)
    {
        Document = document;
        RowToColumnMapSource = rowToColumnMapSource;
        Repository = repository;
        UIService = uiService;
        for (var i = 1; i <= SlotCount; i++)
        {
            AvailableVariantsPool.Add(new VariantComponentRowHolderViewModel("Option" + i, this, rowToColumnMapSource));
        }
    }

    protected IVariantManagerDocument Document { get; }

    protected IRowToColumnMapSource RowToColumnMapSource { get; }

    protected IVariantManagerRepository Repository { get; }

    protected IUIService UIService { get; }

    /// <summary>The variants whose columns the row has a cell in.</summary>
    public ObservableCollectionEx<VariantViewModel> Items { get; } = new();

    public List<VariantComponentRowHolderViewModel> AvailableVariantsPool { get; } = new();

    public abstract string Designator { get; }

    public abstract string Name { get; }

    public abstract VariantComponentKind Kind { get; }

    public virtual bool IsGroup => false;

    /// <summary>Expands or collapses a group's components.</summary>
    public ICommand ExpandCollapseComponentsCommand { get; protected set; }

    public bool IsSelected
    {
        get => isSelected;
        set => Set(ref isSelected, value);
    }

    public virtual void AddVariant(VariantViewModel variantVm)
    {
        if (variantVm.Order >= 0 && variantVm.Order < AvailableVariantsPool.Count)
        {
            AvailableVariantsPool[variantVm.Order].AssignVariant(variantVm);
        }
    }

    public virtual void DeleteVariant(VariantViewModel variantVm)
    {
        AvailableVariantsPool.FirstOrDefault(holder => holder.Variant == variantVm)?.UnAssignOption();
    }

    public abstract bool ContainsSearchValue(string text);

    public virtual void UnloadData()
    {
        Items.Clear();
    }

    public virtual object GetValue(MappedValue cellData) => cellData?.Value;

    public abstract void SetValue(MappedValue mappedValue, object value, bool notifyValueChanged = true, bool updateData = true);

    public abstract void SetValue(MappedValue mappedValue, IDataModel dataModel, IValueObject valueObject);

    public abstract void ClearValue(MappedValue mappedValue);

    public abstract MappedValue GetValue(object rowData, object colData);

    public abstract IList GetAvailableValues(MappedValue mappedValue);

    public abstract string GetDisplayValue(MappedValue mappedValue);

    void IComponentViewModel.RaisePropertyChanged(string propertyName) => RaisePropertyChanged(propertyName);

    /// <summary>The slot holding the variant's column, to refresh what it shows.</summary>
    protected void UpdateSlot(VariantViewModel variantVm)
    {
        AvailableVariantsPool.FirstOrDefault(holder => holder.Variant == variantVm)?.UpdateName();
    }
}
