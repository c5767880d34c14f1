/*
 * Presents one cell of the clearance grid, with a clearance item as the row and a scope as the
 * column, as a list of blocks that the fast grid draws. The constructor looks up the item's rule
 * for the column scope. Value and text come from that rule's minimum value or its constraint set
 * name, or from the default rule when there is no rule. SetValue either edits an existing
 * non-projection rule in place or builds a new aggregation rule inside one undo transaction. The
 * blocks list holds an optional constraint-set icon followed by the cell itself, and it is rebuilt
 * whenever the rule's constraint set changes.
 */
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Clearances.CreateEdit;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using FastWpfGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace ConstraintsManager.UI.ViewModels.Clearances.CellPresenters
{
    internal class ClearanceGridCellViewModel : GridCellSourceViewModel
    {
        private const int ConstraintSetIcon = 4;
        private const int TextBlockMargin = -8;

        /// <summary>
        /// These colours are read from theme resources once, when the type is first used, and are
        /// then held as plain values.
        /// </summary>
        private static readonly Color InheritanceFontColor = ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;
        private static readonly Color OverridenFontColor = ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
        private static readonly Color MissingFontColor = ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;
        /// <summary>
        /// Transparent text hides default values while the cell keeps its text.
        /// </summary>
        private static readonly Color HiddenDefaultFontColor = Colors.Transparent;

        private readonly IViewModelBaseServices baseServices;
        /// <summary>
        /// The grid draws these blocks in order: the constraint-set icon when one applies, then
        /// this cell as the text block; BlockCount and GetBlock read from this list.
        /// </summary>
        private readonly List<IFastGridCellBlock> blocks = new List<IFastGridCellBlock>();
        private readonly ClearanceItemViewModel clearanceItem;
        private readonly IConstraintDocument document;
        private readonly IScopeData scope;
        /// <summary>
        /// Supplied through SetDefaultRule and used only for display while ruleVm is null.
        /// </summary>
        private ClearanceRuleItemViewModel defaultClearance;
        /// <summary>
        /// Null when the item has no rule for the column scope; SetValue replaces it when it
        /// creates a new aggregation rule.
        /// </summary>
        private ClearanceRuleItemViewModel ruleVm;

        public ClearanceGridCellViewModel(ClearanceItemViewModel clearanceItem, IScopeData scope, IConstraintDocument document, IViewModelBaseServices baseServices)
            : base(clearanceItem)
        {
            this.clearanceItem = clearanceItem;
            this.baseServices = baseServices;
            this.document = document;
            this.scope = scope;

            UndoManager = baseServices.UndoManager;
            // The icon is only considered when a rule exists, and it is added before this cell so
            // the icon ends up at block index 0.
            ruleVm = this.clearanceItem.GetRuleByScope(scope);
            if (ruleVm != null)
            {
                AddConstraintSetIconIfRequired();
            }

            blocks.Add(this);
        }

        public IScopeData RowScope => clearanceItem?.Scope;
        public IScopeData ColumnScope => scope;

        #region Implementation

        /// <summary>
        /// Raised from SetValue once a new aggregation rule has its layer, creepage and vertical
        /// rules registered.
        /// </summary>
        public event EventHandler RuleCreated;

        public void SetDefaultRule(ClearanceRuleItemViewModel clearance)
        {
            defaultClearance = clearance;
        }

        #region IGridCellSourceViewModel

        public override object GetValue()
        {
            // In read-only mode the value is null, but TextData calls GetValueImpl directly, so
            // the cell text still appears.
            if (baseServices.FeatureSupportInfoProvider.IsReadOnlyMode())
            {
                return null;
            }

            return GetValueImpl();
        }

        private object GetValueImpl()
        {
            if (ruleVm == null)
            {
                // The fallback order is the default rule's minimum value, then the string of a new
                // LengthValue when no default rule was set.
                return defaultClearance?.MinimumValue ?? new LengthValue().ToString();
            }

            return ruleVm.MinimumValue;
        }

        /// <summary>
        /// True when there is no rule or the rule is only a projection; the font colours read it,
        /// and SetValue raises a change for it after creating a rule.
        /// </summary>
        public bool IsDefaultValue => ruleVm == null || ruleVm.IsProjection;

        public override string TextData
        {
            get
            {
                // Without a rule the getter falls back to the value, which shows the default.
                if (ruleVm == null || !ruleVm.IsConstraintSetAssigned)
                {
                    return GetValueImpl()?.ToString();
                }

                return ruleVm.ConstraintSet.Name;
            }
        }

        public override Color? FontColor
        {
            get
            {
                // The checks run in order, so a default value on a missing item is transparent
                // rather than red when default values are hidden.
                if (!clearanceItem.ShowDefaultValues && IsDefaultValue)
                {
                    return HiddenDefaultFontColor;
                }

                if (clearanceItem.IsMissing || clearanceItem.IsDeleted)
                {
                    return MissingFontColor;
                }

                // Validation errors only colour real rules; a projection with an error still gets
                // the inherited colour below.
                if (ruleVm != null && !ruleVm.IsProjection && ruleVm.HasValidationError)
                {
                    return MissingFontColor;
                }

                return IsDefaultValue ? InheritanceFontColor : OverridenFontColor;
            }
        }

        public override Color? HoverFontColor
        {
            get
            {
                if (!clearanceItem.ShowDefaultValues && IsDefaultValue)
                {
                    return IsDefaultValue ? InheritanceFontColor : OverridenFontColor;
                }

                return OverridenFontColor;
            }
        }

        private IUndoManager UndoManager { get; }

        /// <summary>
        /// Null input is ignored; any other value is written as text through ToString.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value == null)
            {
                return;
            }

            var sourceConstraint = clearanceItem.GetSourceObject();
            // An existing real rule is edited in place. Notifications stay suspended during the
            // assignment and are resumed in finally even if the setter throws; afterwards the
            // matching physical constraint is invalidated.
            if (ruleVm != null && !ruleVm.IsProjection)
            {
                ruleVm.BeginSuspendNotification();
                try
                {
                    ruleVm.MinimumValue = value.ToString();
                }
                finally
                {
                    ruleVm.EndSuspendNotification();
                }

                PhysicalClearanceSynchronizationHelper.InvalidatePhysicalConstraintByElectrical(this.baseServices, sourceConstraint);
            }
            else
            {
                // Projection or missing rule: the layer currently shown is remembered so that the
                // same layer can be selected again on the new rule.
                string selectedLayerName = string.Empty;
                if (ruleVm != null)
                {
                    selectedLayerName = ruleVm.CurrentSubScope.Name;
                }

                // The new aggregation rule replaces the projection held in ruleVm; it is
                // registered with the row and column scopes and then passed to
                // RemoveProjectionRule.
                ruleVm = clearanceItem.CreateAggregationRule(scope);
                ruleVm.RegisterRuleAddress(sourceConstraint.Scope, scope);
                clearanceItem.RemoveProjectionRule(ruleVm);

                // The layers come from the clearance rules of the board default scope, and one
                // clearance copy is made for each layer key.
                var defaultScope = baseServices.Repository.Scopes.GetDefaultScope(ScopeType.SpecctraBoardDefaultScope);
                IClearanceConstraintData defaultConstraint = document.ClearanceConstraints[defaultScope];
                IReadOnlyDictionary<ILayerData, IRuleData> rulesLibrary = defaultConstraint.ScopesToClearanceRulesMap[defaultScope];

                // A batch-format value is not written to each layer copy; it is instead assigned
                // once to the aggregation rule after all layers are registered.
                bool HasBatchValues = false;
                string sValue = value.ToString();
                var ctx = ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, sourceConstraint.Scope.Name, scope.Name, value),
                    DataDomain.Schematic, sourceConstraint.Scope, scope);
                // Every repository addition below shares this one undo transaction, whose
                // description names the row scope, the column scope and the value, so a single
                // undo reverts all of them.
                using (UndoManager.StartTransaction(ctx))
                {
                    foreach (var item in rulesLibrary)
                    {
                        // For each layer, the default rule is cloned, a view model bound to the
                        // row and column scopes is built from it and registered under a new layer
                        // view model, and the constraint is added to the document.
                        IRuleData ruleData = baseServices.Repository.ClearanceDomain.CloneDefaultClearanceRule(item.Key, document);
                        ClearanceViewModel clearanceCopyVM = CreateClearanceViewModel(ruleData, sourceConstraint.Scope, scope);
                        if (RuleFormatterHelper.IsBatchValues(sValue))
                        {
                            HasBatchValues = true;
                        }
                        else
                        {
                            clearanceCopyVM.MinimumValue = sValue;
                        }

                        ruleVm.RegisterClearanceRule(new LayerViewModel(item.Key, baseServices.Messenger, baseServices.UndoManager), clearanceCopyVM);
                        baseServices.Repository.ClearanceDomain.AddClearanceConstraint(document, sourceConstraint, scope, item.Key, ruleData, baseServices.Repository);
                    }

                    // A creepage rule is added only when the default constraint has creepage rules
                    // and the clone returns non-null; the vertical rule below follows the same
                    // pattern.
                    if (defaultConstraint.ScopesToCreepageRulesMap.Count > 0)
                    {
                        var newCreepageRule = baseServices.Repository.Rules.CloneDefaultCreepageRule(document);
                        if (newCreepageRule != null)
                        {
                            var newCPRuleVM = (CreepageViewModel)baseServices.RuleFactory.Construct(newCreepageRule);

                            ruleVm.RegisterCreepageRule(newCPRuleVM);

                            baseServices.Repository.ClearanceDomain.ClearanceConstraintAddCreepage(document, sourceConstraint, scope, newCreepageRule);
                        }
                    }

                    // The vertical clearance rule is added inside the same undo transaction.
                    if (defaultConstraint.ScopesToZAxisClearanceRulesMap.Count > 0)
                    {
                        var newZAxisClearanceRule = baseServices.Repository.Rules.CloneDefaultZAxisClearanceRule(document);
                        if (newZAxisClearanceRule != null)
                        {
                            var newZAxisVM = (ZAxisClearanceViewModel)baseServices.RuleFactory.Construct(newZAxisClearanceRule);
                            ruleVm.RegisterZAxisClearanceRule(newZAxisVM);

                            baseServices.Repository.ClearanceDomain.ClearanceConstraintAddZAxisClearance(document, sourceConstraint,
                                scope, newZAxisClearanceRule);
                        }
                    }

                    // Only rules created here are subscribed, which lets the blocks be rebuilt
                    // when the constraint set changes; the constructor does not subscribe.
                    ruleVm.ConstraintSetChanged += OnConstraintSetChanged;
                    RuleCreated?.Invoke(this, EventArgs.Empty);
                    OnPropertyChanged(nameof(IsDefaultValue));
                    if (HasBatchValues)
                    {
                        ruleVm.MinimumValue = sValue;
                    }

                    PhysicalClearanceSynchronizationHelper.CreatePhysicalConstraintByElectrical(baseServices, document, sourceConstraint, scope);

                    // Example: if the projection showed layer Top, the used layer named exactly
                    // Top is chosen; if none matches, or no name was saved, the first used layer
                    // is taken, so First needs at least one used layer.
                    var selectedLayerVM = string.IsNullOrEmpty(selectedLayerName)
                        ? ruleVm.UsedLayers.First()
                        : ruleVm.UsedLayers.FirstOrDefault((layer) => layer.Name.Equals(selectedLayerName, StringComparison.InvariantCulture));
                    ruleVm.CurrentSubScope = selectedLayerVM ?? ruleVm.UsedLayers.First();
                }
            }

            // Both paths end here: any assigned constraint set is cleared so that the cell shows
            // the typed value rather than a set name, and then the rule is revalidated.
            if (ruleVm != null)
            {
                if (!Equals(ruleVm.ConstraintSet, ClearanceConstraintSetViewModel.Empty))
                {
                    ruleVm.ConstraintSet = ClearanceConstraintSetViewModel.Empty;
                }

                ruleVm.InvalidateRule(false);
            }
        }

        /// <summary>
        /// Returns null when the factory builds something other than a ClearanceViewModel.
        /// </summary>
        private ClearanceViewModel CreateClearanceViewModel(IRuleData ruleData, IScopeData scope, IScopeData ruleScope)
        {
            var cloneRuleVM = baseServices.RuleFactory.Construct(ruleData) as ClearanceViewModel;
            if (cloneRuleVM == null)
            {
                return null;
            }

            cloneRuleVM.Scope = scope;
            cloneRuleVM.RuleScope = ruleScope;

            return cloneRuleVM;
        }

        /// <summary>
        /// Rebuilds the block order from scratch: the icon, if now assigned, first and this cell
        /// last.
        /// </summary>
        private void OnConstraintSetChanged(object sender, EventArgs e)
        {
            blocks.Clear();
            AddConstraintSetIconIfRequired();
            blocks.Add(this);
        }

        #endregion

        /// <summary>
        /// ruleVm must be non-null here: the constructor checks it, and the handler that also calls
        /// this is attached only to a rule created in SetValue. The dark theme picks the dark
        /// image; both images are 4 by 4 with margins of -4.
        /// </summary>
        private void AddConstraintSetIconIfRequired()
        {
            if (ruleVm.IsConstraintSetAssigned)
            {
                string themeName = ThemeManager.ThemeName;
                if (themeName == "Melnotro Dark Gray")
                {
                    var icon = new IconBlockViewModel("pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Dark.png");
                    icon.LeftMargin = -4;
                    icon.TopMargin = -4;
                    icon.ImageWidth = 4;
                    icon.ImageHeight = 4;
                    blocks.Add(icon);
                }
                else
                {
                    var icon = new IconBlockViewModel("pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Light.png");
                    icon.LeftMargin = -4;
                    icon.TopMargin = -4;
                    icon.ImageWidth = 4;
                    icon.ImageHeight = 4;
                    blocks.Add(icon);
                }
            }
        }

        /// <summary>
        /// The text shifts left by 8 under the same condition that adds the icon.
        /// </summary>
        public override int LeftMargin => ruleVm != null && ruleVm.IsConstraintSetAssigned ? -8 : 0;

        #region IFastGridCellBlock

        public ClearanceRuleItemViewModel GetSourceRule()
        {
            return ruleVm;
        }

        public ClearanceItemViewModel GetSourceRow()
        {
            return clearanceItem;
        }

        public override int BlockCount => blocks.Count;

        /// <summary>
        /// blockIndex must be below BlockCount; the list indexer throws otherwise.
        /// </summary>
        public override IFastGridCellBlock GetBlock(int blockIndex)
        {
            return blocks[blockIndex];
        }
        #endregion

        #endregion
    }
}
