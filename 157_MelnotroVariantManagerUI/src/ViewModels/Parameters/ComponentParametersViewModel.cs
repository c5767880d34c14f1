/*
 * Builds the parameter grid for one component: a row per parameter, a column per variant placed in
 * a fixed slot. Load tears down the old cell map, slot assignments and rows before building new
 * ones, so it can be called again whenever focus or the variant set changes. Each cell's value
 * comes from the part the component maps to in that variant.
 */
using Infrastructure.Messaging.Interfaces;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.UI.Controls.Grids;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Melnotro.VariantManager.UI.ViewModels.Columns;
using Melnotro.VariantManager.UI.ViewModels.Variants;

namespace Melnotro.VariantManager.UI.ViewModels.Parameters;

/// <summary>
/// The parameters of the component in focus of the variants view: one row a parameter of the
/// placed part, one column a variant (in the variants view's slots); a cell holds the parameter's
/// value in the variant's part, edited through the document's component parameters.
/// </summary>
public sealed class ComponentParametersViewModel : BaseItemsViewModel<ComponentParameterViewModel>, IRowToColumnMapSource
{
    private readonly IVariantManagerRepository repository;

    public ComponentParametersViewModel(IVariantManagerRepository repository, IMessenger messenger) : base(messenger)
    {
        this.repository = repository;
        // There is one slot per column position, named Option1 up to SlotCount; a variant's Order
        // is its slot index.
        for (var i = 1; i <= BaseVariantComponentViewModel.SlotCount; i++)
        {
            AvailableVariantsPool.Add(new ColumnHolderViewModel("Option" + i));
        }
    }

    public MappedValueCollection RowToColumnMap { get; } = new();

    public List<ColumnHolderViewModel> AvailableVariantsPool { get; } = new();

    public IVariantComponent Component { get; private set; }

    /// <summary>Shows the component's parameters in the given variants; a null component shows none.</summary>
    public void Load(IVariantComponent component, IEnumerable<VariantViewModel> variants)
    {
        Items.Clear();
        // ToList copies the distinct columns first, so removing them does not change the sequence
        // while it is still being read.
        foreach (var column in RowToColumnMap.Select(cell => cell.ColumnBinding).Distinct().ToList())
        {
            RowToColumnMap.RemoveByColumn(column);
        }

        foreach (var slot in AvailableVariantsPool)
        {
            slot.UnAssignColumn();
        }

        Component = component;
        // Component is stored before this check, so a null component, or one without a Component,
        // leaves an empty grid with Component still set.
        if (component?.Component == null)
        {
            return;
        }

        var columns = variants.ToList();
        // A variant whose Order is outside the pool gets no slot; with 4 slots, Order 4 or -1 is
        // skipped, though its cells are still created below.
        foreach (var column in columns.Where(column => column.Order >= 0 && column.Order < AvailableVariantsPool.Count))
        {
            AvailableVariantsPool[column.Order].AssignColumn(column);
        }

        foreach (var original in component.Component.Parameters)
        {
            var parameters = columns.Select(column => CreateParameter(component, column.DataModel, original)).ToArray();
            var row = new ComponentParameterViewModel(parameters, this, repository, Messenger);
            foreach (var column in columns.Where(column => column.Order >= 0 && column.Order < row.AvailableVariantsPool.Count))
            {
                row.AvailableVariantsPool[column.Order].AssignVariant(column);
            }

            Items.Add(row);
        }
    }

    private IComponentParameter CreateParameter(IVariantComponent component, IVariant variant, IParameter original)
    {
        // When the variant has no part for the component, part stays null and the original
        // parameter is used; a part without a parameter of that name also falls back to the
        // original.
        component.VariantToPartMapping.TryGetValue(variant, out var part);
        var parameter = part?.GetParameterByName(original.Name) ?? original;
        return repository.CreateComponentParameter(repository, component, variant, part, parameter, original);
    }
}
