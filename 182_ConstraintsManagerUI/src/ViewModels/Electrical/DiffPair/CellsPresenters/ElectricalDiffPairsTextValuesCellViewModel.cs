/*
 * Backs one text cell of the differential-pair grid, bound to one row item and one rule type. It
 * colours the text from the item's state and appends a disabled suffix. It gives no value when the
 * rule is read-only. The cell draws as an ordered block list: an optional update marker at index
 * 0, an optional constraint-set icon, then the cell itself. The constructor and the item's change
 * events build or refresh that list, and a constraint-set change also raises RuleChanged.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.HelpSource;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using FastWpfGrid;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Media;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.CellsPresenters
{
    internal class ElectricalDiffPairsTextValuesCellViewModel : GridTextCellSourceViewModel<ElectricalDiffPairsItemViewModel, string>
    {
        /// <summary>
        /// Theme brushes are read once, when the type is first used, so these colours keep the
        /// values they had at that moment.
        /// </summary>
        private static readonly Color inheritanceFontColor = Melnotro.Controls.Wpf.Helpers.ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;
        private static readonly Color overridenFontColor = Melnotro.Controls.Wpf.Helpers.ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
        private static readonly Color missingFontColor = Melnotro.Controls.Wpf.Helpers.ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;
        private static readonly Color disabledFontColor = Melnotro.Controls.Wpf.Helpers.ResourceHelper.GetSolidBrushByKey("TextDisabledBrush").Color;
        private static readonly Color hiddenDefaultFontColor = Colors.Transparent;

        private const int ConstraintSetIcon = 4;
        private const int TextBlockMargin = -8;
        /// <summary>
        /// Blocks drawn for this cell in draw order; BlockCount and GetBlock read this list
        /// directly.
        /// </summary>
        private readonly List<IFastGridCellBlock> blocks = new List<IFastGridCellBlock>();
        private readonly ElectricalDiffPairsItemViewModel constraintVm;
        private readonly RuleType ruleType;
        /// <summary>
        /// Null means there is no directive state, which gives no sync marker and no tooltip; true
        /// and false pick the synchronized or the non-synchronized marker.
        /// </summary>
        private bool? isRuleInSyncWithDirective = true;
        private string toolTipText;
        /// <summary>
        /// Optional check set by RegisterValidation; when it returns true, the text is drawn in the
        /// missing colour.
        /// </summary>
        private Predicate<ElectricalDiffPairsItemViewModel> validation;
        private UpdateMarkerViewModel updateMarkerBlock;

        public ElectricalDiffPairsTextValuesCellViewModel(Expression expression, ElectricalDiffPairsItemViewModel sourceObject, RuleType ruleType, IGridCellValueConverter converter = null, Expression isReadonlyCondition = null, bool isHighlighted = false)
            : base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
        {
            this.ruleType = ruleType;
            constraintVm = sourceObject;

            if (constraintVm != null)
            {
                Subscribe(constraintVm);
            }

            // Order matters: the sync state may insert the update marker at index 0, and then the
            // icon and the cell itself are appended after it.
            UpdateSynchronizationWithDirectiveState();
            AddConstraintSetIconIfRequired();
            AddPredefinedBlocks();
        }

        public event EventHandler RuleChanged;

        public Color MissingFontColor => missingFontColor;

        public Color OverridenFontColor => overridenFontColor;

        public Color InheritanceFontColor => inheritanceFontColor;

        public override Color? FontColor
        {
            // Checks run in priority order: hidden default, missing, failed validation, disabled,
            // then override state. Example: an enabled, valid, non-missing item with
            // ShowDefaultValues true and the rule not overridden gets the inheritance colour.
            get
            {
                // An inherited value is drawn transparent when default values are hidden, so the
                // cell shows as blank.
                if (!constraintVm.ShowDefaultValues && !constraintVm.IsRuleOverriden(ruleType))
                {
                    return hiddenDefaultFontColor;
                }

                if (constraintVm.IsMissing)
                {
                    return missingFontColor;
                }

                if (validation?.Invoke(constraintVm) == true)
                {
                    return missingFontColor;
                }

                if (!IsEnabled)
                {
                    return disabledFontColor;
                }

                return constraintVm.IsRuleOverriden(ruleType) ? overridenFontColor : inheritanceFontColor;
            }
        }

        public override string ToolTipText => toolTipText;
        public override Color? HoverFontColor
        {
            // When FontColor hides an inherited value, hovering shows it in the inheritance
            // colour. Otherwise no hover colour is set, unless the rule is disabled.
            get
            {
                if (!constraintVm.ShowDefaultValues && !constraintVm.IsRuleOverriden(ruleType))
                {
                    return constraintVm.IsRuleOverriden(ruleType) ? overridenFontColor : inheritanceFontColor;
                }

                return IsEnabled ? null : disabledFontColor;
            }
        }

        private bool IsEnabled => constraintVm.IsEnabled(ruleType);

        /// <summary>
        /// Created lazily on first use and then reused, so the same instance can be found in blocks
        /// and removed from it.
        /// </summary>
        private UpdateMarkerViewModel UpdateMarkerBlock => updateMarkerBlock ??= new UpdateMarkerViewModel();

        public override string TextData
        {
            get
            {
                var text = base.TextData;

                // The disabled suffix is added only to non-blank text, so empty cells stay empty.
                if (!string.IsNullOrWhiteSpace(text) && !IsEnabled)
                {
                    text += Properties.Resources.ViewModel_Rule_Disabled;
                }


                return text;
            }
        }

        public override object GetValue()
        {
            // Returns null when the cell is read-only or the rule came from a read-only document;
            // otherwise a null base value becomes an empty string.
            if (IsReadOnly || constraintVm.IsRuleImportedFromReadOnlyDocument(ruleType))
            {
                return null;
            }
            return base.GetValue() ?? string.Empty;
        }

        public void RegisterValidation(Predicate<ElectricalDiffPairsItemViewModel> predicate)
        {
            validation = predicate;
        }

        private void Subscribe(ElectricalDiffPairsItemViewModel electricalDiffPairsItemViewModel)
        {
            electricalDiffPairsItemViewModel.ConstraintSetChanged += OnConstraintSetChanged;
            electricalDiffPairsItemViewModel.RuleViewModelChanged += OnRuleViewModelChanged;
            electricalDiffPairsItemViewModel.SchematicDirectivesChanged += OnRuleViewModelChanged;
        }

        public override void SetValue(object value)
        {
            // Writing a value detaches the item from its constraint set by assigning the Empty
            // sentinel. The check skips the assignment when the item already holds Empty.
            base.SetValue(value);
            if (!Equals(constraintVm.ConstraintSet, ElectricalDiffPairsConstraintSetViewModel.Empty))
            {
                constraintVm.ConstraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;
            }
        }

        private void AddConstraintSetIconIfRequired()
        {
            // The icon image is picked by theme name and added only when a constraint set is
            // assigned; LeftMargin applies the matching text offset.
            if (constraintVm.IsConstraintSetAssigned)
            {
                var imagePath = Melnotro.Controls.Wpf.Themes.ThemeManager.ThemeName == "Melnotro Dark Gray"
                    ? "pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Dark.png"
                    : "pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Light.png";

                var block = new IconBlockViewModel(imagePath)
                {
                    LeftMargin = -4,
                    TopMargin = -4,
                    ImageWidth = 4,
                    ImageHeight = 4
                };

                blocks.Add(block);
            }
        }

        public override int LeftMargin
        {
            get
            {
                return constraintVm.IsConstraintSetAssigned ? TextBlockMargin : 0;
            }
        }

        private void OnRuleUpdated()
        {
            RuleChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnConstraintSetChanged(object sender, EventArgs e)
        {
            // Rebuilds the block list from scratch in the constructor's order, reusing the current
            // sync flag for the marker, then raises RuleChanged.
            blocks.Clear();
            UpdateMarkerBlockState();
            AddConstraintSetIconIfRequired();
            AddPredefinedBlocks();
            OnRuleUpdated();
        }

        private void OnRuleViewModelChanged(object sender, EventArgs e)
        {
            // Rule and directive changes only re-read the sync flag and update the marker; the
            // icon is left as it is.
            UpdateSynchronizationWithDirectiveState();
        }

        public override int BlockCount
        {
            get
            {
                return blocks.Count;
            }
        }

        public override IFastGridCellBlock GetBlock(int blockIndex)
        {
            return blocks[blockIndex];
        }

        private void AddPredefinedBlocks()
        {
            blocks.Add(this);
        }

        private void UpdateSynchronizationWithDirectiveState()
        {
            isRuleInSyncWithDirective = constraintVm.IsRuleInSyncWithDirective(ruleType);
            UpdateMarkerBlockState();
        }

        private void UpdateMarkerBlockState()
        {
            // A rule imported from a read-only document takes priority over the sync state.
            // Example: a read-only rule that is out of sync shows the ReadOnly marker with the
            // read-only tooltip.
            bool displayUpdateMarker = false;
            if (constraintVm.IsRuleImportedFromReadOnlyDocument(ruleType))
            {
                UpdateMarkerBlock.State = UpdateMarkerState.ReadOnly;
                toolTipText = Properties.Resources.ViewModel_UpdateMarker_RuleReadOnly;
                displayUpdateMarker = true;
            }
            else if (isRuleInSyncWithDirective.HasValue)
            {
                UpdateMarkerBlock.State = isRuleInSyncWithDirective.Value ? UpdateMarkerState.Synchronized : UpdateMarkerState.NonSynchronized;
                toolTipText = isRuleInSyncWithDirective.Value
                    ? Properties.Resources.ViewModel_UpdateMarker_RulesSynchronized
                    : string.Format(Properties.Resources.ViewModel_UpdateMarker_RulesNotSynchronized, constraintVm.GetDirectiveRuleDescription(ruleType));

                displayUpdateMarker = true;
            }
            else
            {
                toolTipText = null;
            }

            if (!displayUpdateMarker)
            {
                blocks.Remove(UpdateMarkerBlock);
                return;
            }

            // The Contains check stops a repeated update from inserting the marker twice; index 0
            // places it ahead of the icon and the cell.
            if (!blocks.Contains(UpdateMarkerBlock))
            {
                blocks.Insert(0, UpdateMarkerBlock);
            }
        }
    }
}
