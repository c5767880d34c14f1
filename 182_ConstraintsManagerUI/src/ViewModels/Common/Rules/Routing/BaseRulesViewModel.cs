/*
 * Supplies a FastWpfGrid with the differential pair routing rules, one row per layer. The generic
 * base loads its columns once through LoadData, maps grid selections to the current row and clears
 * its cell cache on refresh. The sealed subclass registers six length columns and a read-only
 * layer column, builds each cell lazily in GetCell and keeps it in Cells, keyed by row and column,
 * until RefreshView empties that cache. Edits go through the row view models' setters, and batch
 * edits share one routing undo context.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Converters;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.GridSource.Converters;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

/// <summary>
/// Generic over the row type, which must be a view model that can act as a row source; subclasses
/// override Initialize and GetCell to define columns and cells.
/// </summary>
public abstract class BaseRulesViewModel<TEntity> : BaseGridColumnSource<TEntity>
    where TEntity : ViewModelBase, IRowSourceViewModel
{
    protected const int DefaultLengthValueWidth = 100;

    /// <summary>
    /// One converter instance is shared by all six length columns that the subclass registers.
    /// </summary>
    protected readonly IGridCellValueConverter LengthValueConverter = new LengthValueConverter();

    protected BaseRulesViewModel(IMessenger messenger, IUndoManager undoManager, bool useImpedanceProfile,
        IFeatureSupportInfoProvider featureSupportInfoProvider)
        : base(messenger, undoManager, featureSupportInfoProvider)
    {
        // The flag is set before LoadData, so Initialize sees the constructor value. Because
        // LoadData runs here, inside the base constructor, Initialize overrides run before any
        // derived constructor body.
        UseImpedanceProfile = useImpedanceProfile;
        LoadData();
    }

    public bool UseImpedanceProfile { get; set; }

    /// <summary>
    ///     Indicates if the data is loaded or not. The loading process is done one time.
    /// </summary>
    public bool IsLoaded { get; private set; }

    /// <summary>
    ///     Load the grid data.
    /// </summary>
    public void LoadData()
    {
        // IsLoaded is set only after Initialize returns, so if Initialize throws, the flag stays
        // false and a later call tries again.
        if (IsLoaded)
        {
            // No need to reload.
            return;
        }

        Initialize();
        IsLoaded = true;
    }

    public override void SetSelectedCell(IFastGridCellAddress selectedCell)
    {
        // Row and column are nullable and may lie past the current item or column count; any such
        // address clears the current item rather than throwing.
        // The row index counts visible items only, matching GetCell.
        var visibleItems = VisibleItems;
        // Example: with three visible items and five columns, Row 3 or a null Column fails this
        // test and clears CurrentItem, while Row 2 with Column 4 selects the third visible item.
        if (selectedCell.Row != null && selectedCell.Row < visibleItems.Count &&
            selectedCell.Column != null && selectedCell.Column < Columns.Count)
        {
            CurrentItem = visibleItems[selectedCell.Row.Value];
        }
        else
        {
            CurrentItem = null;
        }
    }

    /// <summary>
    /// Emptying Cells makes GetCell rebuild every cell on the next request. This is needed once
    /// visibility or data changes shift which item sits at a given row index; the refresh
    /// notification follows.
    /// </summary>
    public void RefreshView()
    {
        Cells.Clear();
        NotifyRefresh();
    }
}

internal sealed class DiffPairsByLayersViewModel : BaseRulesViewModel<DiffPairsByLayerViewModel>
{
    public DiffPairsByLayersViewModel(IMessenger messenger, IUndoManager undoManager,
        bool useImpedanceProfile, IFeatureSupportInfoProvider featureSupportInfoProvider)
        : base(messenger, undoManager, useImpedanceProfile, featureSupportInfoProvider)
    {
    }

    #region Overrides of BaseGridColumnSource<DiffPairsByLayerViewModel>

    /// <summary>
    /// Registration order fixes the column order: the width and gap columns interleaved from
    /// minimum to maximum, then the read-only layer name last at width 140. Rows are announced only
    /// after every column is registered.
    /// </summary>
    public override void Initialize(object? options = null)
    {
        base.Initialize(options);

        // Columns
        RegisterTextColumn(model => model.MinimumWidth, Resources.ViewModel_Rule_MinWidth, LengthValueConverter,
            DefaultLengthValueWidth);
        RegisterTextColumn(model => model.MinimumGap, Resources.ViewModel_Rule_MinGap, LengthValueConverter,
            DefaultLengthValueWidth);
        RegisterTextColumn(model => model.PreferredWidth, Resources.ViewModel_Rule_PreferredWidth, LengthValueConverter,
            DefaultLengthValueWidth);
        RegisterTextColumn(model => model.PreferredGap, Resources.ViewModel_Rule_PreferredGap, LengthValueConverter,
            DefaultLengthValueWidth);
        RegisterTextColumn(model => model.MaximumWidth, Resources.ViewModel_Rule_MaxWidth, LengthValueConverter,
            DefaultLengthValueWidth);
        RegisterTextColumn(model => model.MaximumGap, Resources.ViewModel_Rule_MaxGap, LengthValueConverter,
            DefaultLengthValueWidth);
        RegisterReadOnlyColumn(model => model.Name, Resources.ViewModel_Rule_Layer, null, 140);

        //Rows
        NotifyRowsChanged();
    }

    #endregion

    #region Implementation of IGridCellValueAccessor

    public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
    {
        // A cached hit returns the same cell instance, so each grid address keeps one cell object
        // until RefreshView clears the cache.
        var key = new Tuple<int, int>(row, column);
        if (Cells.TryGetValue(key, out var cell))
        {
            return cell;
        }

        // The row index counts visible items only, in Items order. For example, with items A
        // (hidden), B and C, row 0 maps to B and row 1 to C.
        DiffPairsByLayerViewModel? sourceObject = Items.Where(x => x.IsVisible).ToList()[row];
        ColumnViewModel gridColumn = Columns[column];
        // Each length column is matched by property name and gets a validation hook that reads the
        // row's matching invalid flag, so the cell reflects the state the data object reports.
        switch (gridColumn.FieldName)
        {
            case nameof(DiffPairsByLayerViewModel.MinimumWidth):
                cell = new TextCellClass(gridColumn.Expression, sourceObject, converter: gridColumn.Converter);
                ((TextCellClass)cell).RegisterValidation(source => source.IsMinValueInvalid);
                break;
            // Preferred values are read-only while UseImpedanceProfile is true. The lambda reads
            // the property whenever the condition is evaluated, not once when the cell is created.
            case nameof(DiffPairsByLayerViewModel.PreferredWidth):
                cell = new TextCellClass(gridColumn.Expression, sourceObject, converter: gridColumn.Converter,
                    isReadonlyCondition: model => UseImpedanceProfile);
                ((TextCellClass)cell).RegisterValidation(source => source.IsPrefValueInvalid);
                break;
            case nameof(DiffPairsByLayerViewModel.MaximumWidth):
                cell = new TextCellClass(gridColumn.Expression, sourceObject, converter: gridColumn.Converter);
                ((TextCellClass)cell).RegisterValidation(source => source.IsMaxValueInvalid);
                break;
            case nameof(DiffPairsByLayerViewModel.MinimumGap):
                cell = new TextCellClass(gridColumn.Expression, sourceObject, converter: gridColumn.Converter);
                ((TextCellClass)cell).RegisterValidation(source => source.IsMinGapValueInvalid);
                break;
            case nameof(DiffPairsByLayerViewModel.PreferredGap):
                cell = new TextCellClass(gridColumn.Expression, sourceObject, converter: gridColumn.Converter,
                    isReadonlyCondition: model => UseImpedanceProfile);
                ((TextCellClass)cell).RegisterValidation(source => source.IsPrefGapValueInvalid);
                break;
            case nameof(DiffPairsByLayerViewModel.MaximumGap):
                cell = new TextCellClass(gridColumn.Expression, sourceObject, converter: gridColumn.Converter);
                ((TextCellClass)cell).RegisterValidation(source => source.IsMaxGapValueInvalid);
                break;
            // The layer column shows the layer colour beside the name, converting the stored
            // colour integer with UIntToBrushConverter.
            case nameof(DiffPairsByLayerViewModel.Name):
                cell = new ColorBoxTextValuesCellViewModel<DiffPairsByLayerViewModel>(gridColumn.Expression,
                    sourceObject, UIntToBrushConverter.UintColorToDrawingColor(sourceObject.LayerColor),
                    gridColumn.Converter, model => true);
                break;
            // Any column not listed above gets a plain text cell that follows the grid's
            // IsReadOnly.
            default:
                cell = new TextCellClass(gridColumn.Expression, sourceObject, converter: gridColumn.Converter,
                    isReadonlyCondition: model => IsReadOnly);
                break;
        }

        Cells.Add(key, cell);
        return cell;
    }

    #endregion

    #region Overrides of BaseGridColumnSource<DiffPairsByLayerViewModel>

    /// <summary>
    /// Multi-cell edits are grouped under one routing-domain undo context with the
    /// diff-pairs-by-layers description.
    /// </summary>
    protected override ModificationContext GetBatchModificationContext()
    {
        return MultiScopedRuleModificationContext.Create(
            Resources.UndoCmdDesc_MultiEdition_DiffPairsByLayers, DataDomain.Routing);
    }

    #endregion

    #region Nested Types

    /// <summary>
    /// Closes the generic cell type over the row type and LengthValue and forwards every argument
    /// unchanged, so the cases above can cast to it and register typed validation lambdas.
    /// </summary>
    private class TextCellClass : TextWithValidationValuesCellViewModel<DiffPairsByLayerViewModel, Melnotro.Data.Dimensional.LengthValue>
    {
        public TextCellClass(Expression expression, DiffPairsByLayerViewModel sourceObject, IGridCellValueConverter? converter = null, Expression<Func<DiffPairsByLayerViewModel, bool>>? isReadonlyCondition = null, bool isHighlighted = false) : base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
        {
            
        }
    }

    #endregion
}
