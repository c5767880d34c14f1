/*
 * Shows per-layer neck-down lengths as a two-column grid: an editable length column and a
 * read-only layer-name column. The rows are RoutingNeckDownByLayerViewModel items held by the base
 * rules view model. Cells are built only when the grid asks for them and are then cached by row
 * and column, so later requests get the same cell object back. Edits made across several cells can
 * be grouped under one undo context built for multi-edition.
 */
#region Using directives

using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Behaviors.FastGridBehaviors;
using ConstraintsManager.UI.Converters;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Linq;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class NeckDownByLayersViewModel : BaseRulesViewModel<RoutingNeckDownByLayerViewModel>
{
    public NeckDownByLayersViewModel(IMessenger messenger, IUndoManager undoManager,
        IFeatureSupportInfoProvider featureSupportInfoProvider)
        : base(messenger, undoManager, false, featureSupportInfoProvider)
    {
    }

    public override void Initialize(object options = null)
    {
        base.Initialize(options);

        RegisterTextColumn<RoutingNeckDownByLayerViewModel, string>(model => model.Length,
            Resources.ViewModel_Rule_NeckDownLength, width: 140);

        RegisterReadOnlyColumn<RoutingNeckDownByLayerViewModel>(model => model.Name,
            Resources.ViewModel_Rule_Layer, width: 140);

        // Runs after both columns are registered, so the grid re-reads its rows against the
        // complete column set.
        NotifyRowsChanged();
    }

    public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
    {
        var key = new Tuple<int, int>(row, column);
        // On a cache hit, the cell built on the first request for this row and column is returned.
        if (Cells.TryGetValue(key, out var result))
            return result;

        // The row index counts only visible items, so row 0 is the first item whose IsVisible is
        // true, and hidden items shift later rows up. The filtered list is rebuilt on every cache
        // miss.
        var rowViewModel = Items.Where(x => x.IsVisible).ToList()[row];
        var columnViewModel = Columns[column];

        IFastGridCell cell = null;
        // The field names "Length" and "Name" match the properties registered in Initialize.
        switch (columnViewModel.FieldName)
        {
            case "Length":
            {
                cell = new TextWithValidationValuesCellViewModel<RoutingNeckDownByLayerViewModel, string>(
                    columnViewModel.Expression, rowViewModel,
                    columnViewModel.Converter);

                break;
            }

            case "Name":
            {
                // The layer's packed uint color is converted to a drawing color for the color box
                // shown beside the name.
                cell = new ColorBoxTextValuesCellViewModel<RoutingNeckDownByLayerViewModel>(
                    columnViewModel.Expression, rowViewModel,
                    UIntToBrushConverter.UintColorToDrawingColor(rowViewModel.LayerColor),
                    columnViewModel.Converter,
                    model => true);

                break;
            }

            // This is the fallback for any other column. Its read-only state follows this view
            // model's IsReadOnly, checked each time the predicate runs.
            default:
            {
                cell = new TextWithValidationValuesCellViewModel<RoutingNeckDownByLayerViewModel, string>(
                    columnViewModel.Expression, rowViewModel,
                    columnViewModel.Converter, model => IsReadOnly);

                break;
            }
        }

        // Add throws on a duplicate key, but the failed TryGetValue above guarantees this key is
        // new.
        Cells.Add(key, cell);

        return cell;
    }

    protected override ModificationContext GetBatchModificationContext()
    {
        return MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_NeckDownByLayers);
    }
}
