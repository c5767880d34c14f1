/*
 * Presents routing via templates in a fast grid: one enable checkbox column followed by read-only
 * text columns, with a tri-state "check all" value on top. Initialize defines the columns; GetCell
 * builds each cell on first request and reuses it afterwards through the shared Cells dictionary.
 * Setting IsChecked writes IsEnabled on every visible item inside a single undo transaction.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Routing.CellPresenters;
using DevExpress.Mvvm.Native;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class RoutingViasTemplatesViewModel
    : BaseRulesViewModel<RoutingViasTemplateItemViewModel>, IBooleanSource
{
    public RoutingViasTemplatesViewModel(IMessenger messenger, IUndoManager undoManager, IFeatureSupportInfoProvider featureSupportInfoProvider)
        : base(messenger, undoManager, false, featureSupportInfoProvider)
    {
    }
    public override void Initialize(object options = null)
    {
        // The base setup must run first so that the columns added below are attached to an
        // initialized grid source.
        base.Initialize(options);
        var isEnableColumn = new TemplateGridColumnSourceViewModel<RoutingViasTemplateItemViewModel>(this, model => model.IsEnabled, 48, null);
        isEnableColumn.SetPosition(0, 0);
        AddColumn(isEnableColumn);
        RegisterReadOnlyColumn<RoutingViasTemplateItemViewModel>(model => model.Name, Resources.ViewModel_Rule_TemplateName, width: 140);
        RegisterReadOnlyColumn<RoutingViasTemplateItemViewModel>(model => model.Library, Resources.ViewModel_Rule_Library, width: 140);
        RegisterReadOnlyColumn<RoutingViasTemplateItemViewModel>(model => model.Diameter, Resources.ViewModel_Rule_ViaDiameter, width: 200);
        // Only the hole size is passed through the length converter; the diameter column shows its
        // raw value.
        RegisterReadOnlyColumn<RoutingViasTemplateItemViewModel>(model => model.HoleSize, Resources.ViewModel_Rule_HoleSize, LengthValueConverter, 100);
        // Signals the grid to read rows again now that the column set is complete.
        NotifyRowsChanged();
    }
    public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
    {
        // The cache is keyed by the (row, column) pair, so a cell built once is returned for later
        // requests on the same position.
        var position = new Tuple<int, int>(row, column);
        if (Cells.TryGetValue(position, out var cell))
        {
            return cell;
        }

        // Row indices count only visible items: if item 0 is hidden, row 0 maps to item 1. The
        // visible list is rebuilt on every cache miss, and a row beyond its end throws.
        var item = (from x in Items where x.IsVisible select x).ToList()[row];
        var columnViewModel = Columns[column];
        IFastGridCell newCell = null;
        // Every editor type falls into the default branch, so only the field name chooses the cell
        // kind: IsEnabled gets a checkbox and all other fields get a read-only TextCellClass.
        switch (columnViewModel.EditorType)
        {
            default:
                switch(columnViewModel.FieldName)
                {
                    case "Name":
                        newCell = new
                            TextCellClass(columnViewModel.Expression, item, columnViewModel.Converter, model => true);

                        break;
                    case "IsEnabled":
                        newCell = new ImageCheckBoxCellViewModel(item);
                        break;
                    case "HoleSize":
                        newCell = new
                            TextCellClass(columnViewModel.Expression, item, columnViewModel.Converter, model => true);

                        break;
                    case "Diameter":
                        newCell = new
                            TextCellClass(columnViewModel.Expression, item, columnViewModel.Converter, model => true);

                        break;
                    default:
                        newCell = new
                            TextCellClass(columnViewModel.Expression, item, columnViewModel.Converter, model => true);

                        break;
                }
                break;
        }
        Cells.Add(position, newCell);
        return newCell;
    }

    /// <summary>
    /// Batch edits from this grid are recorded as one undo entry in the physical data domain.
    /// </summary>
    protected override ModificationContext GetBatchModificationContext()
    {
        return MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_RoutingViasTemplates, DataDomain.Physical);
    }

    public bool? IsChecked
    {
        // When Items is empty, All returns true for both checks, so the getter reports true.
        get => !Items.All(item => item.IsEnabled) ? Items.All(item => !item.IsEnabled) ? null : false : true;
        set
        {
            if (value == null)
            {
                return;
            }

            // The undo context takes its rule info from the first item, even if that item is
            // hidden.
            var item = Items.FirstOrDefault();

            if (item == null)
            {
                return;
            }
            var context = RuleModificationContext.Create(string.Format(value.Value ? Resources.UndoCmdDesc_Physical_ViaTemplateSetAllToDisabled : Resources.UndoCmdDesc_Physical_ViaTemplateSetAllToEnabled), item.GetRuleInfoProvider.GetRuleInfo(), item.GetRuleData.RuleType, item.GetRuleData.AutoId, false);

            // Wrapping the loop in one transaction lets a single undo restore every changed item
            // together.
            using (UndoManager.StartTransaction(context))
            {
                // Hidden items keep their current IsEnabled value.
                foreach (var viaItem in Items.Where(item => item.IsVisible))
                {
                    viaItem.IsEnabled = value.Value;
                }
            }
        }
    }

    /// <summary>
    /// A text cell that is both read-only and shown as disabled, used for every non-checkbox
    /// column.
    /// </summary>
    private class TextCellClass : DisabledTextValuesCellViewModel<RoutingViasTemplateItemViewModel>
    {
        public TextCellClass(Expression expression, RoutingViasTemplateItemViewModel sourceObject,
            IGridCellValueConverter converter = null, Expression<Func<RoutingViasTemplateItemViewModel, bool>> isReadonlyCondition = null,
            bool isHighlighted = false) : base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
        {
            // The check always returns true, so every cell of this type is drawn disabled whatever
            // its item holds.
            RegisterIsDisabledCheck(model => true);
        }
    }
}
