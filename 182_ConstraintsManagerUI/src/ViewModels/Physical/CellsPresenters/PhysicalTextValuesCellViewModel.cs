/*
 * A text cell for one rule of a physical item that draws itself as a list of blocks. When visible,
 * an update marker comes first, then an optional constraint set icon, and the cell itself always
 * comes last. The constructor subscribes to the item's events, then computes the directive sync
 * state, which can insert the marker, then adds the icon and finally itself. The font color is
 * chosen in a fixed order: hidden default, failed validation, disabled, then overridden versus
 * inherited. Editing a value clears the item's constraint set, and a constraint set change
 * rebuilds the blocks and raises RuleChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Physical.CellsPresenters
{
    internal class PhysicalTextValuesCellViewModel : GridTextCellSourceViewModel<PhysicalItemViewModel, string>
    {
        /// <summary>
        /// These colors are read from theme resources once, when the type is first used, and all
        /// cells share them.
        /// </summary>
        private static readonly System.Windows.Media.Color inheritanceFontColor =
            ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;
        private static readonly System.Windows.Media.Color overridenFontColor =
            ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
        private static readonly System.Windows.Media.Color missingFontColor =
            ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;
        private static readonly System.Windows.Media.Color disabledFontColor =
            ResourceHelper.GetSolidBrushByKey("TextDisabledBrush").Color;
        /// <summary>
        /// A transparent color keeps hidden default text in the cell but invisible.
        /// </summary>
        private static readonly System.Windows.Media.Color hiddenDefaultFontColor =
            System.Windows.Media.Colors.Transparent;

        /// <summary>
        /// This value sets both the icon's size (4 by 4) and its negative margins, which pull the
        /// icon 4 units up and left.
        /// </summary>
        private const int ConstraintSetIcon = 4;

        /// <summary>
        /// When a constraint set is assigned, LeftMargin applies this value to shift the text 8
        /// units left.
        /// </summary>
        private const int TextBlockMargin = -8;

        /// <summary>
        /// GetBlock and BlockCount read this list. The marker sits at index 0 when visible and the
        /// cell itself is the last entry.
        /// </summary>
        private readonly List<IFastGridCellBlock> blocks = new List<IFastGridCellBlock>();
        private readonly PhysicalItemViewModel constraintVm;
        private readonly RuleType ruleType;
        private string toolTipText;

        /// <summary>
        /// This stays null until RegisterValidation is called. When it returns true, the text uses
        /// the missing color.
        /// </summary>
        private Predicate<PhysicalItemViewModel> validation;
        /// <summary>
        /// Null means the item reports no directive sync state, so the marker shows only for a
        /// read-only import.
        /// </summary>
        private bool? isRuleInSyncWithDirective;
        private UpdateMarkerViewModel updateMarkerBlock;

        public override string ToolTipText => toolTipText;

        public PhysicalTextValuesCellViewModel(Expression expression, PhysicalItemViewModel sourceObject, RuleType ruleType,
            IGridCellValueConverter converter = null, Expression<Func<PhysicalItemViewModel, bool>> isReadonlyCondition = null, bool isHighlighted = false)
            : base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
        {
            this.ruleType = ruleType;
            constraintVm = sourceObject;

            if (constraintVm != null)
            {
                Subscribe(constraintVm);
            }

            // The order matters: the marker goes in at index 0 while the list is still empty, then
            // the icon, then this cell.
            UpdateSynchronizationWithDirectiveState();
            AddConstraintSetIconIfRequired();
            AddPredefinedBlocks();
        }

        public System.Windows.Media.Color MissingFontColor => missingFontColor;

        public System.Windows.Media.Color OverridenFontColor => overridenFontColor;
        public System.Windows.Media.Color InheritanceFontColor => inheritanceFontColor;

        public override System.Windows.Media.Color? FontColor
        {
            get
            {
                // For example, if defaults are hidden and the rule is not overridden, the result
                // is transparent even when validation fails. A failed validation in turn outranks
                // the disabled color.
                if (!constraintVm.ShowDefaultValues && !constraintVm.IsRuleOverriden(ruleType))
                {
                    return hiddenDefaultFontColor;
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

        private bool IsEnabled => constraintVm.IsEnabled(ruleType);

        public override System.Windows.Media.Color? HoverFontColor
        {
            get
            {
                // Inside this branch the rule is not overridden, so the inheritance color is
                // returned, making hidden default text readable on hover. Outside it, the result
                // is the disabled color or the overridden color.
                if (!constraintVm.ShowDefaultValues && !constraintVm.IsRuleOverriden(ruleType))
                {
                    return constraintVm.IsRuleOverriden(ruleType) ? overridenFontColor : inheritanceFontColor;
                }

                if (!IsEnabled)
                {
                    return disabledFontColor;
                }

                return overridenFontColor;
            }
        }

        public void RegisterValidation(Predicate<PhysicalItemViewModel> predicate)
        {
            validation = predicate;
        }

        public event EventHandler RuleChanged;

        private void Subscribe(PhysicalItemViewModel physicalItemViewModel)
        {
            physicalItemViewModel.ConstraintSetChanged += OnConstraintSetChanged;
            physicalItemViewModel.RuleViewModelChanged += OnRuleViewModelChanged;
            physicalItemViewModel.SchematicDirectivesChanged += OnRuleViewModelChanged;
        }

        public override object GetValue()
        {
            // Non-editable rules and rules imported from a read-only document give null. Otherwise
            // a null base value becomes an empty string.
            if (!IsEditable() || constraintVm.IsRuleImportedFromReadOnlyDocument(ruleType))
            {
                return null;
            }

            return base.GetValue() ?? string.Empty;
        }

        /// <summary>
        /// Editing is refused in three cases: a read-only cell, SMDependentPadsBehavior on a net
        /// scope item that has a parent, and predefined items in a custom scope.
        /// </summary>
        private bool IsEditable()
        {
            if (IsReadOnly)
            {
                return false;
            }

            if (constraintVm.ScopeType.IsNet() && constraintVm.HasParent && ruleType == RuleType.SMDependentPadsBehavior)
            {
                return false;
            }

            return constraintVm.ScopeType != ScopeType.Custom || !constraintVm.IsPredefined;
        }

        public override string TextData
        {
            get
            {
                // Predefined custom scope items always show blank text.
                if (constraintVm.ScopeType == ScopeType.Custom && constraintVm.IsPredefined)
                {
                    return string.Empty;
                }

                string originalTextData = base.TextData;

                // The disabled suffix is added only to visible text, so blank cells stay blank.
                if (!string.IsNullOrWhiteSpace(originalTextData) && !IsEnabled)
                {
                    originalTextData += Resources.ViewModel_Rule_Disabled;
                }

                return originalTextData;
            }
        }

        public override void SetValue(object value)
        {
            base.SetValue(value);

            // A value typed by hand detaches the item from its constraint set. The check skips the
            // assignment when the set is already Empty.
            if (!Equals(constraintVm.ConstraintSet, PhysicalConstraintSetViewModel.Empty))
            {
                constraintVm.ConstraintSet = PhysicalConstraintSetViewModel.Empty;
            }

            // The edit can change whether the rule matches its directive, so the marker state is
            // recomputed.
            UpdateSynchronizationWithDirectiveState();
        }

        private void AddConstraintSetIconIfRequired()
        {
            if (constraintVm.IsConstraintSetAssigned)
            {
                // The dark or light image is chosen by comparing the active theme name at creation
                // time.
                var constraintSetIcon = new IconBlockViewModel(
                    Melnotro.Controls.Wpf.Themes.ThemeManager.ThemeName == "Melnotro Dark Gray"?  
                    "pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Dark.png":
                    "pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Light.png")
                {
                    LeftMargin = -ConstraintSetIcon,
                    TopMargin = -ConstraintSetIcon,
                    ImageWidth = ConstraintSetIcon,
                    ImageHeight = ConstraintSetIcon
                };

                blocks.Add(constraintSetIcon);
            }
        }

        public override int LeftMargin => constraintVm.IsConstraintSetAssigned ? TextBlockMargin : 0;

        private void OnRuleUpdated()
        {
            RuleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clearing the list drops the marker as well. UpdateMarkerBlockState may re-insert it at
        /// index 0 before the icon and this cell are added back, and RuleChanged then tells
        /// listeners to redraw.
        /// </summary>
        private void OnConstraintSetChanged(object sender, EventArgs e)
        {
            blocks.Clear();

            UpdateMarkerBlockState();

            AddConstraintSetIconIfRequired();
            AddPredefinedBlocks();

            OnRuleUpdated();
        }

        /// <summary>
        /// Both RuleViewModelChanged and SchematicDirectivesChanged end here.
        /// </summary>
        private void OnRuleViewModelChanged(object sender, EventArgs e)
        {
            UpdateSynchronizationWithDirectiveState();
        }

        /// <summary>
        /// The marker is created once and reused, so Contains and Remove find the same instance.
        /// </summary>
        private UpdateMarkerViewModel UpdateMarkerBlock => updateMarkerBlock ?? (updateMarkerBlock = new UpdateMarkerViewModel());

        public override int BlockCount => blocks.Count;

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
            var isMarkerVisible = false;

            // A read-only import takes precedence over the sync state.
            if (constraintVm.IsRuleImportedFromReadOnlyDocument(ruleType))
            {
                UpdateMarkerBlock.State = UpdateMarkerState.ReadOnly;
                toolTipText = Resources.ViewModel_UpdateMarker_RuleReadOnly;
                isMarkerVisible = true;
            }
            else if (isRuleInSyncWithDirective.HasValue)
            {
                UpdateMarkerBlock.State = isRuleInSyncWithDirective.Value ? UpdateMarkerState.UpToDate : UpdateMarkerState.OutOfDate;
                // When out of sync, the tooltip includes the directive's rule description.
                toolTipText = isRuleInSyncWithDirective.Value
                    ? Resources.ViewModel_UpdateMarker_RulesSynchronized
                    : string.Format(Resources.ViewModel_UpdateMarker_RulesNotSynchronized, constraintVm.GetDirectiveRuleDescription(ruleType));
                isMarkerVisible = true;
            }
            else
            {
                // With no sync state, the tooltip is cleared and the marker is removed below.
                toolTipText = null;
            }

            if (!isMarkerVisible)
            {
                blocks.Remove(UpdateMarkerBlock);
                return;
            }

            // The marker is inserted only when absent, so repeated updates never add it twice.
            if (!blocks.Contains(UpdateMarkerBlock))
            {
                blocks.Insert(0, UpdateMarkerBlock);
            }
        }
    }
}
