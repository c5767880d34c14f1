/*
 * Presents one rule's text value in a net grid row, adding font colors, a tooltip and extra
 * drawing blocks around the text. The constructor subscribes to the row item's events, reads
 * whether the rule matches its directive, and builds the block list in the order: update marker
 * (if any), constraint set icon (if assigned), then the cell itself. A constraint set change
 * rebuilds that list and raises RuleChanged. Rule or directive changes only refresh the marker and
 * tooltip. The font color follows a fixed priority: hidden default, failed validation, disabled,
 * then overridden versus inherited.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.Controls.Wpf.Themes;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.CellsPresenters;

internal class ElectricalNetsTextValuesCellViewModel : GridTextCellSourceViewModel<ElectricalNetsItemViewModel, string>
{
    /// <summary>
    /// Used both as the icon's width and height and, negated, as its left and top offsets.
    /// </summary>
    private const int ConstraintSetIcon = 4;
    /// <summary>
    /// Returned by LeftMargin whenever a constraint set is assigned.
    /// </summary>
    private const int TextBlockMargin = -8;
    private static readonly Color inheritanceFontColor;
    private static readonly Color overridenFontColor;
    private static readonly Color missingFontColor;
    private static readonly Color disabledFontColor;
    private static readonly Color hiddenDefaultFontColor;

    /// <summary>
    /// The colors are read from theme resources once, when the type is first used, and every cell
    /// shares them afterwards.
    /// </summary>
    static ElectricalNetsTextValuesCellViewModel()
    {
        inheritanceFontColor = ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;
        overridenFontColor = ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
        missingFontColor = ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;
        disabledFontColor = ResourceHelper.GetSolidBrushByKey("TextDisabledBrush").Color;

        hiddenDefaultFontColor = Colors.Transparent;
    }

    private readonly ElectricalNetsItemViewModel constraintVm;
    private readonly RuleType ruleType;
    private readonly List<IFastGridCellBlock> blocks = new();
    /// <summary>
    /// Null means no sync information, which removes the marker and clears the tooltip. The initial
    /// true is replaced by the constructor.
    /// </summary>
    private bool? isRuleInSyncWithDirective = true;
    private string toolTipText;
    private Predicate<ElectricalNetsItemViewModel> validation;
    private UpdateMarkerViewModel updateMarkerBlock;

    public ElectricalNetsTextValuesCellViewModel(Expression expression, ElectricalNetsItemViewModel sourceObject,
        RuleType ruleType,
        IGridCellValueConverter converter = null,
        Expression<Func<ElectricalNetsItemViewModel, bool>> isReadonlyCondition = null, bool isHighlighted = false)
        : base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
    {
        this.ruleType = ruleType;
        constraintVm = sourceObject;
        if (constraintVm is not null)
        {
            Subscribe(constraintVm);
        }

        UpdateSynchronizationWithDirectiveState();
        AddConstraintSetIconIfRequired();
        AddPredefinedBlocks();
    }

    public override string ToolTipText => toolTipText;

    private bool IsEnabled => constraintVm.IsEnabled(ruleType);

    public Color MissingFontColor => missingFontColor;
    public Color OverridenFontColor => overridenFontColor;
    public Color InheritanceFontColor => inheritanceFontColor;

    /// <summary>
    /// Created lazily and then reused, so Contains and Remove on the block list find the same
    /// instance.
    /// </summary>
    private UpdateMarkerViewModel UpdateMarkerBlock => updateMarkerBlock ??= new UpdateMarkerViewModel();

    /// <summary>
    /// The checks run in priority order. For example, a default value that is hidden stays
    /// transparent even when validation fails.
    /// </summary>
    public override Color? FontColor
    {
        get
        {
            if (!constraintVm.ShowDefaultValues && !constraintVm.IsRuleOverriden(ruleType))
            {
                return hiddenDefaultFontColor;
            }

            if (validation?.Invoke(constraintVm) ?? false)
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

    public override Color? HoverFontColor
    {
        get
        {
            // This branch only runs when the rule is not overridden, so it yields the inherited
            // color. That gives hidden text a visible color on hover.
            if (!constraintVm.ShowDefaultValues && !constraintVm.IsRuleOverriden(ruleType))
            {
                return constraintVm.IsRuleOverriden(ruleType) ? overridenFontColor : inheritanceFontColor;
            }

            if (!IsEnabled)
            {
                return disabledFontColor;
            }
            // Null otherwise.
            return default;
        }
    }

    public override string TextData
    {
        get
        {
            var text = base.TextData;
            // The disabled suffix is appended only to non-blank text, so empty cells stay empty.
            if (!string.IsNullOrWhiteSpace(text) && !IsEnabled)
            {
                text += Properties.Resources.ViewModel_Rule_Disabled;
            }
            return text;
        }
    }

    public event EventHandler RuleChanged;

    public override object GetValue()
    {
        // Read-only cells and rules imported from a read-only document give null. Other cells turn
        // a null value into an empty string.
        if (IsReadOnly || constraintVm.IsRuleImportedFromReadOnlyDocument(ruleType))
        {
            return null;
        }

        return base.GetValue() ?? string.Empty;
    }

    /// <summary>
    /// Only one predicate is kept, and a later call replaces the earlier one.
    /// </summary>
    public void RegisterValidation(Predicate<ElectricalNetsItemViewModel> predicate)
    {
        validation = predicate;
    }

    private void Subscribe(ElectricalNetsItemViewModel electricalNetsItemViewModel)
    {
        electricalNetsItemViewModel.ConstraintSetChanged += OnConstraintSetChanged;
        electricalNetsItemViewModel.RuleViewModelChanged += OnRuleViewModelChanged;
        electricalNetsItemViewModel.SchematicDirectivesChanged += OnRuleViewModelChanged;
    }

    public override void SetValue(object value)
    {
        // After a value is written, the row is detached from its constraint set by assigning
        // Empty. Because the comparison is by name, an already empty row is left alone.
        base.SetValue(value);

        if (!Equals(constraintVm.ConstraintSet, ElectricalNetsConstraintSetViewModel.Empty))
        {
            constraintVm.ConstraintSet = ElectricalNetsConstraintSetViewModel.Empty;
        }
    }

    private void AddConstraintSetIconIfRequired()
    {
        // The image path depends on the theme name at the moment the blocks are built. The 4×4
        // image is offset by −4 on both axes.
        if (constraintVm.IsConstraintSetAssigned)
        {
            blocks.Add(new IconBlockViewModel(ThemeManager.ThemeName == "Melnotro Dark Gray"
                ? "pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Dark.png"
                : "pack://application:,,,/ConstraintsManager.UI;component/Images/ConstraintSetCell_Light.png")
            {
                LeftMargin = -ConstraintSetIcon,
                TopMargin = -ConstraintSetIcon,
                ImageWidth = ConstraintSetIcon,
                ImageHeight = ConstraintSetIcon
            });
        }
    }

    public override int LeftMargin
    {
        // The text is shifted left by 8 only while a constraint set is assigned.
        get
        {
            if (!constraintVm.IsConstraintSetAssigned)
            {
                return 0;
            }

            return TextBlockMargin;
        }
    }

    private void OnRuleUpdated()
    {
        RuleChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnConstraintSetChanged(object sender, EventArgs e)
    {
        // Clearing first and re-adding in the same order as the constructor keeps the marker
        // before the icon and the icon before the cell.
        blocks.Clear();
        UpdateMarkerBlockState();
        AddConstraintSetIconIfRequired();
        AddPredefinedBlocks();
        OnRuleUpdated();
    }

    private void OnRuleViewModelChanged(object sender, EventArgs e)
    {
        UpdateSynchronizationWithDirectiveState();
    }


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

    /// <summary>
    /// Being imported from a read-only document takes precedence over the sync state. When neither
    /// applies, the marker is removed and the tooltip is cleared.
    /// </summary>
    private void UpdateMarkerBlockState()
    {
        var added = false;
        if (constraintVm.IsRuleImportedFromReadOnlyDocument(ruleType))
        {
            UpdateMarkerBlock.State = UpdateMarkerState.ReadOnly;
            toolTipText = Properties.Resources.ViewModel_UpdateMarker_RuleReadOnly;
            added = true;
        }
        else if (this.isRuleInSyncWithDirective.HasValue)
        {
            // For example, a value of false gives the NotSynchronized state and a tooltip filled
            // with the directive's rule description.
            UpdateMarkerBlock.State = isRuleInSyncWithDirective.Value
                ? UpdateMarkerState.Synchronized
                : UpdateMarkerState.NotSynchronized;
            toolTipText = isRuleInSyncWithDirective.Value
                ? Properties.Resources.ViewModel_UpdateMarker_RulesSynchronized
                : string.Format(Properties.Resources.ViewModel_UpdateMarker_RulesNotSynchronized,
                    constraintVm.GetDirectiveRuleDescription(ruleType));
            added = true;
        }
        else
        {
            toolTipText = null;
        }

        if (!added)
        {
            blocks.Remove(UpdateMarkerBlock);
        }
        else
        {
            // The marker is inserted at index 0 only when it is missing, so repeated updates never
            // duplicate it and it always comes first.
            if (!blocks.Contains(UpdateMarkerBlock))
            {
                blocks.Insert(0, UpdateMarkerBlock);
            }
        }
    }

}
