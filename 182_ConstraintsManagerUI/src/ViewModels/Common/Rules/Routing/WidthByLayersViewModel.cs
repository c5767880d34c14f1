/*
 * Presents per-layer routing width rules as grid rows, each with editable minimum, preferred and
 * maximum widths and a read-only layer name. WidthByLayersViewModel registers the columns in
 * Initialize and then, in GetCell, builds a cell for each (row, column) pair on first request and
 * caches it. Each cell wraps one visible WidthByLayerViewModel row. Edits come back through that
 * row's property setters. Each setter opens an undo transaction, writes through the repository,
 * and raises validation changes, property changes, ValueChanged and a row-invalidation message.
 * Initialize must run before GetCell, because GetCell reads the registered Columns.
 */
using ConstraintsManager.Contracts.Configuration;
using ConstraintsManager.Contracts.Converters;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Converters;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using System;
using System.ComponentModel;
using System.Linq;
using ConstraintsManager.Contracts.Services;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing
{
    /// <summary>
    /// View model for widths by layers.
    /// </summary>
    /// <seealso cref="BaseRulesViewModel&lt;WidthByLayerViewModel&gt;" />
    internal sealed class WidthByLayersViewModel : BaseRulesViewModel<WidthByLayerViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WidthByLayersViewModel"/> class.
        /// </summary>
        /// <param name="messenger">The messenger.</param>
        /// <param name="undoManager">The undo manager.</param>
        /// <param name="useImpedanceProfile">if set to <c>true</c> [use impedance profile].</param>
        /// <param name="featureSupportInfoProvider">FeatureSupportInfoProvider will return, which featuers are supported (initialized in CM bootstrap).</param>
        public WidthByLayersViewModel(IMessenger messenger, IUndoManager undoManager, bool useImpedanceProfile, IFeatureSupportInfoProvider featureSupportInfoProvider)
            : base(messenger, undoManager, useImpedanceProfile, featureSupportInfoProvider)
        {
        }

        /// <summary>
        /// Initializes the specified options.
        /// </summary>
        /// <param name="options">The settings.</param>
        public override void Initialize(object options = null)
        {
            // Base initialization runs first; the four columns are then registered in this order,
            // and GetCell picks one by indexing Columns with its column argument.
            base.Initialize(options);
            RegisterTextColumn(model => model.Minimum, Resources.ViewModel_Rule_MinWidth, LengthValueConverter, 100);
            RegisterTextColumn(model => model.Preferred, Resources.ViewModel_Rule_PreferredWidth, LengthValueConverter, 100);
            RegisterTextColumn(model => model.Maximum, Resources.ViewModel_Rule_MaxWidth, LengthValueConverter, 100);
            RegisterReadOnlyColumn(model => model.Name, Resources.ViewModel_Rule_Layer, width: 140);
            // Signals the grid only after all four columns exist, so it sees the complete column
            // set.
            NotifyRowsChanged();
        }

        /// <summary>
        /// Gets the cell.
        /// This method may be used to change appearance/behaviour for specific cells like to create combobox or checkbox instead of text box.
        /// 
        /// You can create completely your own implementation of IFastGridCell or use predefined classes TextValuesCell and ComboBoxValuesCell. Both of these types
        /// operate with view model of one row and one property (get?; set?). 
        /// 
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            // Cells are cached by the (row, column) pair, so each grid position builds its cell
            // object only once and later calls return the same instance.
            var cellIndex = new Tuple<int, int>(row, column);
            IFastGridCell itemCell;
            if (Cells.TryGetValue(cellIndex, out itemCell))
            {
                return itemCell;
            }

            // The row index counts only visible items. For example, with items A (hidden), B and
            // C, row 0 maps to B and row 1 to C. A row at or beyond the visible count makes the
            // List indexer throw ArgumentOutOfRangeException.
            var source = Items.Where(x => x.IsVisible).ToList()[row];
            var gridColumn = Columns[column];
            IFastGridCell cell = null;
            // The cases match on nameof of the row properties, so they only hit when the FieldName
            // recorded at registration is the plain property name.
            switch (gridColumn.FieldName)
            {
                case nameof(WidthByLayerViewModel.Minimum):
                    // Each width cell gets a validation lambda that reads the matching invalid
                    // flag on its row.
                    cell = new TextCellClass(gridColumn.Expression, source, gridColumn.Converter);
                    ((TextCellClass)cell).RegisterValidation(model => model.IsMinValueInvalid);
                    break;
                case nameof(WidthByLayerViewModel.Preferred):
                    // The Preferred cell is read-only whenever UseImpedanceProfile is true. The
                    // condition ignores its row argument and reads the owning view model's flag on
                    // each evaluation.
                    cell = new TextCellClass(gridColumn.Expression, source, gridColumn.Converter, model => UseImpedanceProfile);
                    ((TextCellClass)cell).RegisterValidation(model => model.IsPrefValueInvalid);
                    break;
                case nameof(WidthByLayerViewModel.Maximum):
                    cell = new TextCellClass(gridColumn.Expression, source, gridColumn.Converter);
                    ((TextCellClass)cell).RegisterValidation(model => model.IsMaxValueInvalid);
                    break;
                case nameof(WidthByLayerViewModel.Name):
                    // The layer name cell is always read-only and carries the layer colour,
                    // converted from its uint form for the colour box.
                    cell = new ColorBoxTextValuesCellViewModel<WidthByLayerViewModel>(
                        gridColumn.Expression, source, UIntToBrushConverter.UintColorToDrawingColor(source.LayerColor), gridColumn.Converter, model => true);
                    break;
                // dummy mapping to disable some controls/fields
                default:
                    // Any other column is editable only while IsReadOnly is false.
                    cell = new TextCellClass(gridColumn.Expression, source, gridColumn.Converter, model => IsReadOnly);
                    break;
            }
            // Add cannot hit a duplicate key here, because TryGetValue above already returned for
            // cached positions.
            Cells.Add(cellIndex, cell);
            return cell;
        }

        /// <summary>
        /// Gets the batch modification context.
        /// </summary>
        /// <returns></returns>
        protected override ModificationContext GetBatchModificationContext()
        {
            // A batch edit across many rows is grouped under one undo description in the Physical
            // data domain.
            return MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_WidthByLayers,
                DataDomain.Physical);
        }

        /// <summary>
        /// Fixes the generic arguments to this row type and LengthValue, so GetCell can cast to it
        /// and register row-based validation lambdas.
        /// </summary>
        private class TextCellClass : TextWithValidationValuesCellViewModel<WidthByLayerViewModel, Melnotro.Data.Dimensional.LengthValue>
        {
            public TextCellClass(System.Linq.Expressions.Expression expression, WidthByLayerViewModel sourceObject, IGridCellValueConverter converter = null, System.Linq.Expressions.Expression<Func<WidthByLayerViewModel, bool>> isReadonlyCondition = null, bool isHighlighted = false) : base(expression, sourceObject,
                converter, isReadonlyCondition, isHighlighted)
            {
            }
        }
    }

    /// <summary>
    /// Represents width by layer view model.
    /// </summary>
    internal class WidthByLayerViewModel : ConstraintsManager.UI.Infrastructure.ViewModels.ViewModelBase, IRowSourceViewModel
    {
        /// <summary>
        /// Defaults to true; rows set to false are skipped when GetCell maps a grid row to an item.
        /// </summary>
        public bool IsVisible { get; set; } = true;
        private readonly IWidthByLayerData widthByLayer;
        private readonly Contracts.Repositories.IRepository repository;
        private readonly Contracts.Views.IRuleInfoProvider ruleInfoProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="WidthByLayerViewModel"/> class.
        /// </summary>
        /// <param name="widthByLayer">The widthByLayer.</param>
        /// <param name="ruleInfoProvider">Rule info provider</param>
        /// <param name="repository">Repository</param>
        /// <param name="messenger">Messenger</param>
        /// <param name="undoManager">Undo manager</param>
        public WidthByLayerViewModel(IWidthByLayerData widthByLayer, Contracts.Views.IRuleInfoProvider ruleInfoProvider, Contracts.Repositories.IRepository repository, IMessenger messenger,
            IUndoManager undoManager) : base(messenger, undoManager)
        {
            this.widthByLayer = widthByLayer;
            this.repository = repository;
            this.ruleInfoProvider = ruleInfoProvider;
        }

        /// <inheritdoc />
        public void InitializeImpedanceData(Contracts.DataModels.Rules.Primitives.ITraceImpedanceData impedanceData)
        {
            // All three bounds are set to the same trace width. For example, a TraceWidth of 5
            // gives minimum = preferred = maximum = 5. These calls go straight to the repository,
            // bypassing the property setters below.
            repository.Rules.SetWidthByLayerPreferred(this.widthByLayer, impedanceData.TraceWidth);
            repository.Rules.SetWidthByLayerMinimum(this.widthByLayer, impedanceData.TraceWidth);
            repository.Rules.SetWidthByLayerMaximum(this.widthByLayer, impedanceData.TraceWidth);
        }

        /// <summary>
        /// Order and Identity pass through the underlying layer data.
        /// </summary>
        public int Order => widthByLayer.Order;
        public uint Identity => widthByLayer.LayerId;

        public string Name => widthByLayer.LayerName;
        public uint LayerColor => widthByLayer.LayerColor;

        public Melnotro.Data.Dimensional.LengthValue Minimum
        {
            get { return widthByLayer.Minimum; }
            set
            {
                // The undo description formats the new value into a resource string. If
                // ruleInfoProvider is null, null rule info is passed along with the rule's type
                // and id.
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_MinimumWidthByLayer, value), ruleInfoProvider?.GetRuleInfo(),
                    this.widthByLayer.Rule.RuleType, this.widthByLayer.Rule.AutoId);
                // The repository write and the notifications both happen inside the transaction,
                // which ends when the using block disposes it.
                using (UndoManager.StartTransaction(context))
                {
                    repository.Rules.SetWidthByLayerMinimum(this.widthByLayer, value);
                    // CallerMemberName supplies "Minimum" as the property name here, because the
                    // call is made from this setter.
                    OnValueChanged();
                }
            }
        }

        /// <summary>
        /// The invalid flags are read live from the data object. The grid learns of changes only
        /// through RaiseValidationChanged.
        /// </summary>
        public bool IsMinValueInvalid => widthByLayer.IsMinValueInvalid;

        public Melnotro.Data.Dimensional.LengthValue Preferred
        {
            get { return widthByLayer.Preferred; }
            set
            {
                // Built the same way as in Minimum, with the preferred-width undo description.
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PreferredWidthByLayer, value), ruleInfoProvider?.GetRuleInfo(), this.widthByLayer.Rule.RuleType, this.widthByLayer.Rule.AutoId);
                using (UndoManager.StartTransaction(context))
                {
                    repository.Rules.SetWidthByLayerPreferred(this.widthByLayer, value);
                    OnValueChanged();
                }
            }
        }

        public bool IsPrefValueInvalid => widthByLayer.IsPrefValueInvalid;

        public Melnotro.Data.Dimensional.LengthValue Maximum
        {
            get { return widthByLayer.Maximum; }
            set
            {
                // Built the same way as in Minimum, with the maximum-width undo description.
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_MaximumWidthByLayer, value), ruleInfoProvider?.GetRuleInfo(),
                    this.widthByLayer.Rule.RuleType, this.widthByLayer.Rule.AutoId);
                using (UndoManager.StartTransaction(context))
                {
                    repository.Rules.SetWidthByLayerMaximum(this.widthByLayer, value);
                    OnValueChanged();
                }
            }
        }

        public bool IsMaxValueInvalid => widthByLayer.IsMaxValueInvalid;

        /// <summary>
        /// Occurs when value is changed.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> ValueChanged;

        /// <summary>
        /// Called when [value changed].
        /// </summary>
        /// <param name="property">The property.</param>
        protected virtual void OnValueChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            // Validation is raised for all three flags first, because editing one bound may change
            // whether the others are valid.
            RaiseValidationChanged();
            OnPropertyChanged(property);
            // External subscribers receive the same property name that was passed to
            // OnPropertyChanged.
            ValueChanged?.Invoke(this, new PropertyChangedEventArgs(property));
            // The message carries this row so that listeners can refresh its display.
            Messenger.Send(new Physical.Messages.InvalidatePhysicalRowsMessage(this));
        }

        public void RaiseValidationChanged()
        {
            // Raised by name even though no flag value is stored here; bindings re-read the
            // getters, which query the data object.
            OnPropertyChanged(nameof(IsMinValueInvalid));
            OnPropertyChanged(nameof(IsPrefValueInvalid));
            OnPropertyChanged(nameof(IsMaxValueInvalid));

        }
    }

}
