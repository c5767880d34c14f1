/*
 * Wraps one layer's differential pair routing data as a grid row. Getters read straight from the
 * wrapped data object. Each of the six length setters builds an undo context that names the layer
 * and the new value, opens an undo transaction, writes through the repository and raises change
 * notifications before the transaction closes. The six invalid flags are also read from the data
 * object and are re-announced after every edit.
 */
using System;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using System.Runtime.CompilerServices;
using Melnotro.Data.Dimensional;
using System.ComponentModel;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal class DiffPairsByLayerViewModel : ViewModelBase, IRowSourceViewModel
{
    /// <summary>
    /// The source of every displayed value, validation flag and rule identity used in undo
    /// contexts; this class writes to it only through repository.Rules.
    /// </summary>
    private readonly IDiffPairsRoutingByLayerData diffPairsByLayer;
    private readonly IRepository repository;
    /// <summary>
    /// May be null, in which case the setters pass null rule info to the undo context through the
    /// null-conditional call.
    /// </summary>
    private readonly IRuleInfoProvider? ruleInfoProvider;

    /// <summary>
    /// The grid source indexes rows by visible items only, so only rows with this set to true get a
    /// row index. Rows start visible.
    /// </summary>
    public bool IsVisible { get; set; } = true;
    #region Ctor

    public DiffPairsByLayerViewModel(IDiffPairsRoutingByLayerData diffPairsByLayer,
        IRuleInfoProvider? ruleInfoProvider, IRepository repository, IUndoManager undoManager)
        : base(undoManager)
    {
        this.diffPairsByLayer = diffPairsByLayer;
        this.repository = repository;
        this.ruleInfoProvider = ruleInfoProvider;
    }

    #endregion

    #region Event handling

    /// <summary>
    /// Raised after each edit with the edited property's name, in addition to PropertyChanged.
    /// </summary>
    public event EventHandler<PropertyChangedEventArgs>? ValueChanged;

    #endregion

    #region Data Grid properties

    /// <summary>
    /// Column order property.
    /// </summary>
    public int Order => diffPairsByLayer.Order;

    /// <summary>
    /// Layer ID property.
    /// </summary>
    public uint Identity => diffPairsByLayer.LayerId;

    public string Name => diffPairsByLayer.LayerName;

    public uint LayerColor => diffPairsByLayer.LayerColor;

    public LengthValue MinimumWidth
    {
        get => diffPairsByLayer.MinimumWidth;
        set
        {
            // The undo description is formatted from the layer name and the new value, and the
            // context carries the owning rule's type and auto id, which ties the undo entry to
            // that rule.
            ModificationContext? context = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMinWidthForLayer, Name, value),
                ruleInfoProvider?.GetRuleInfo(), diffPairsByLayer.Rule.RuleType, diffPairsByLayer.Rule.AutoId);
            // The repository write and the notifications both happen inside the transaction. If
            // the write throws, OnValueChanged is skipped and the using block still disposes the
            // transaction.
            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.SetDiffPairByLayerMinimumWidth(diffPairsByLayer, value);
                // CallerMemberName supplies "MinimumWidth" here, so listeners receive this
                // setter's property name; every other setter works the same way.
                OnValueChanged();
            }
        }
    }

    public bool IsMinValueInvalid => diffPairsByLayer.IsMinValueInvalid;

    public LengthValue PreferredWidth
    {
        get => diffPairsByLayer.PreferredWidth;
        set
        {
            ModificationContext? context = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Routing_DiffPairsPreferredWidthForLayer, Name, value),
                ruleInfoProvider?.GetRuleInfo(), diffPairsByLayer.Rule.RuleType, diffPairsByLayer.Rule.AutoId);
            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.SetDiffPairByLayerPreferredWidth(diffPairsByLayer, value);
                OnValueChanged();
            }
        }
    }

    public bool IsPrefValueInvalid => diffPairsByLayer.IsPrefValueInvalid;

    public LengthValue MaximumWidth
    {
        get => diffPairsByLayer.MaximumWidth;
        set
        {
            ModificationContext? context = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMaxWidthForLayer, Name, value),
                ruleInfoProvider?.GetRuleInfo(), diffPairsByLayer.Rule.RuleType, diffPairsByLayer.Rule.AutoId);
            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.SetDiffPairByLayerMaximumWidth(diffPairsByLayer, value);
                OnValueChanged();
            }
        }
    }

    public bool IsMaxValueInvalid => diffPairsByLayer.IsMaxValueInvalid;

    public LengthValue MinimumGap
    {
        get => diffPairsByLayer.MinimumGap;
        set
        {
            ModificationContext? context = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMinGapForLayer, Name, value),
                ruleInfoProvider?.GetRuleInfo(), diffPairsByLayer.Rule.RuleType, diffPairsByLayer.Rule.AutoId);
            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.SetDiffPairByLayerMinimumGap(diffPairsByLayer, value);
                OnValueChanged();
            }
        }
    }

    public bool IsMinGapValueInvalid => diffPairsByLayer.IsMinGapValueInvalid;

    public LengthValue PreferredGap
    {
        get => diffPairsByLayer.PreferredGap;
        set
        {
            ModificationContext? context = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Routing_DiffPairsPreferredGapForLayer, Name, value),
                ruleInfoProvider?.GetRuleInfo(), diffPairsByLayer.Rule.RuleType, diffPairsByLayer.Rule.AutoId);
            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.SetDiffPairByLayerPreferredGap(diffPairsByLayer, value);
                OnValueChanged();
            }
        }
    }

    public bool IsPrefGapValueInvalid => diffPairsByLayer.IsPrefGapValueInvalid;

    public LengthValue MaximumGap
    {
        get => diffPairsByLayer.MaximumGap;
        set
        {

            ModificationContext? context = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMaxGapForLayer, Name, value),
                ruleInfoProvider?.GetRuleInfo(), diffPairsByLayer.Rule.RuleType, diffPairsByLayer.Rule.AutoId);
            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.SetDiffPairByLayerMaximumGap(diffPairsByLayer, value);
                OnValueChanged();
            }
        }
    }

    public bool IsMaxGapValueInvalid => diffPairsByLayer.IsMaxGapValueInvalid;

    #endregion

    /// <summary>
    /// Validation flags are announced first, then the property, then ValueChanged. The last two use
    /// the same name, for example "MaximumGap" when called from that setter.
    /// </summary>
    protected virtual void OnValueChanged([CallerMemberName] string? property = null)
    {
        RaiseValidationChanged();
        OnPropertyChanged(property);
        ValueChanged?.Invoke(this, new PropertyChangedEventArgs(property));
    }

    /// <summary>
    /// The view model cannot tell which flags a repository write changed, because all six are read
    /// from the data object, so it re-announces every one. The method is public so owners can also
    /// trigger it.
    /// </summary>
    public void RaiseValidationChanged()
    {
        OnPropertyChanged(nameof(IsMinGapValueInvalid));
        OnPropertyChanged(nameof(IsPrefGapValueInvalid));
        OnPropertyChanged(nameof(IsMaxGapValueInvalid));
        OnPropertyChanged(nameof(IsMinValueInvalid));
        OnPropertyChanged(nameof(IsPrefValueInvalid));
        OnPropertyChanged(nameof(IsMaxValueInvalid));
    }
}
