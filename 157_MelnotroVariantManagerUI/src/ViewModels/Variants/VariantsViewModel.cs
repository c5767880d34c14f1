/*
 * Builds the variants grid. LoadData creates the group and component rows, then adds one column
 * per variant and fills each group cell with the option its member components take in that
 * variant. Columns live in a fixed pool of slots: AddColumn takes the first free slot and tells
 * every row about the column, and DeleteVariant undoes these steps once the repository confirms
 * the deletion. Focusing a component row reloads the parameter grid below with the current
 * columns.
 */
using System.Threading.Tasks;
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
using Melnotro.VariantManager.UI.Messages;
using Melnotro.VariantManager.UI.Models.Enums;
using Melnotro.VariantManager.UI.Properties;
using Melnotro.VariantManager.UI.ViewModels.Columns;
using Melnotro.VariantManager.UI.ViewModels.Parameters;

namespace Melnotro.VariantManager.UI.ViewModels.Variants;

/// <summary>
/// The variants view: one row a group and a component of the project, one column a variant (up to
/// the grid's column slots); a cell holds the part (or the group's option) of the row in the
/// variant. Adding, deleting and renaming variants go to the document through the repository; the
/// parameters of the component in focus are shown below (ComponentParameters).
/// </summary>
public sealed class VariantsViewModel : BaseItemsViewModel<BaseVariantComponentViewModel>, IContentViewModel, IRowToColumnMapSource
{
    private readonly IVariantManagerDocument document;
    private readonly IVariantManagerRepository repository;
    private readonly IUIService uiService;
    private bool isOutdated;

    public VariantsViewModel(IVariantManagerDocument document, IVariantManagerRepository repository, IUIService uiService, IMessenger messenger)
        : base(messenger)
    {
        this.document = document;
        this.repository = repository;
        this.uiService = uiService;
        Title = Resources.VariantsView_Title;
        for (var i = 1; i <= BaseVariantComponentViewModel.SlotCount; i++)
        {
            AvailableVariantsPool.Add(new ColumnHolderViewModel("Option" + i));
        }

        ComponentParameters = new ComponentParametersViewModel(repository, messenger);
        // A name can be added only when it is not blank and the document has no variant of that
        // name yet.
        AddVariantCommand = new RelayCommand<string>(name => AddVariant(name), name => !string.IsNullOrWhiteSpace(name) && repository.GetVariantByName(document, name) == null);
        DeleteVariantCommand = new RelayCommand<VariantViewModel>(DeleteVariant, variant => variant != null);
        Messenger.Register<ViewStateIsOutdatedMessage>(this, _ => IsOutdated = true);
    }

    public ViewMode Id => ViewMode.Variants;

    public MappedValueCollection RowToColumnMap { get; } = new();

    /// <summary>The variant columns, in the order of their slots.</summary>
    public ObservableCollectionEx<VariantViewModel> Variants { get; } = new();

    public List<ColumnHolderViewModel> AvailableVariantsPool { get; } = new();

    public ComponentParametersViewModel ComponentParameters { get; }

    public ICommand AddVariantCommand { get; }

    public ICommand DeleteVariantCommand { get; }

    public bool IsOutdated
    {
        get => isOutdated;
        set => Set(ref isOutdated, value);
    }

    public IMainViewModel MainViewModel { get; set; }

    public override BaseVariantComponentViewModel CurrentItem
    {
        get => base.CurrentItem;
        set
        {
            base.CurrentItem = value;
            // Group rows are not VariantComponentViewModel, so focusing one loads an empty
            // parameter grid.
            ComponentParameters.Load((value as VariantComponentViewModel)?.DataModel, Variants);
        }
    }

    /// <summary>
    /// Reads the groups, components and variants of the document into rows and columns; a group's
    /// cell shows the option its components take in the variant.
    /// </summary>
    public async Task LoadData()
    {
        UnloadData();
        var components = await repository.GetComponents(document);
        var componentRows = components.Select(component => new VariantComponentViewModel(document, this, repository, component, uiService, Messenger)).ToList();
        var groupRows = new List<VariantComponentGroupViewModel>();
        foreach (var group in repository.GetGroups(document))
        {
            var groupRow = new VariantComponentGroupViewModel(document, this, repository, group, RowToColumnMap, uiService, Messenger);
            // A component row is matched by its Component; a component in several groups becomes a
            // child of each of them.
            foreach (var row in componentRows.Where(row => group.Components.Any(member => Equals(member.Component, row.DataModel.Component))))
            {
                groupRow.AddChildComponent(row);
            }

            groupRows.Add(groupRow);
            // Group rows come first in Items, then all component rows, including those already
            // added as group children.
            Items.Add(groupRow);
        }

        foreach (var row in componentRows)
        {
            Items.Add(row);
        }

        foreach (var variant in repository.GetVariants(document))
        {
            var column = AddColumn(variant);
            foreach (var groupRow in groupRows)
            {
                // The first child with an option recorded for this variant decides the group's
                // cell; with child A having none and child B having option X, the cell shows X.
                var option = groupRow.Children.Select(child => child.DataModel.VariantToOptionMapping.TryGetValue(variant, out var selected) ? selected : null)
                    .FirstOrDefault(selected => selected != null);
                // column is null when all slots are taken; that variant then gets no column, and
                // its group cells are skipped.
                if (column != null && option != null)
                {
                    // The cell key for this column and row is fetched from RowToColumnMap, or
                    // added when missing.
                    groupRow.SetValueWithoutUpdateData(RowToColumnMap.ReturnIfExistAddIfNot(column, groupRow), groupRow.GetOptionByModel(option));
                }
            }
        }

        IsOutdated = false;
    }

    /// <summary>A new variant of the document, given its column; null when the grid has no free slot.</summary>
    public VariantViewModel AddVariant(string name)
    {
        // The repository adds the variant to the document even when AddColumn finds no free slot
        // and returns null.
        return AddColumn(repository.AddVariant(document, name));
    }

    public void DeleteVariant(VariantViewModel variant)
    {
        // When the repository refuses, nothing in the grid changes.
        if (!repository.DeleteVariant(document, variant.DataModel))
        {
            return;
        }

        foreach (var row in Items)
        {
            // The rows drop their cells first, then the map, slot and column list follow; the
            // parameter grid is reloaded last so it no longer shows the deleted column.
            row.DeleteVariant(variant);
        }

        RowToColumnMap.RemoveByColumn(variant);
        AvailableVariantsPool.FirstOrDefault(slot => slot.GetAssignedColumn() == variant)?.UnAssignColumn();
        Variants.Remove(variant);
        // Unregisters the column from variant change messages.
        variant.UnloadData();
        ComponentParameters.Load((CurrentItem as VariantComponentViewModel)?.DataModel, Variants);
    }

    public void UnloadData()
    {
        foreach (var row in Items)
        {
            row.UnloadData();
        }

        foreach (var variant in Variants)
        {
            RowToColumnMap.RemoveByColumn(variant);
            variant.UnloadData();
        }

        foreach (var slot in AvailableVariantsPool)
        {
            slot.UnAssignColumn();
        }

        Items.Clear();
        Variants.Clear();
        // Loading with null clears the parameter grid; Variants is already empty at this point.
        ComponentParameters.Load(null, Variants);
    }

    private VariantViewModel AddColumn(IVariant variant)
    {
        // Slots are taken in index order, so with slots 0 and 2 free the new column gets Order 0.
        var slot = AvailableVariantsPool.FirstOrDefault(holder => !holder.IsColumnAssigned);
        if (slot == null)
        {
            return null;
        }

        var column = new VariantViewModel(variant, Messenger) { Order = AvailableVariantsPool.IndexOf(slot) };
        slot.AssignColumn(column);
        Variants.Add(column);
        // In LoadData all rows exist before the first column is added, so every row receives every
        // column.
        foreach (var row in Items)
        {
            row.AddVariant(column);
        }

        return column;
    }
}
