/*
 * Backs the single row of the preferred vias grid with live reads of the rule data. Each getter
 * returns the stored value, and each setter passes the value to SetValue, which writes it through
 * the repository in its own undo transaction and then raises the change for that property. The six
 * validity flags are worked out on every read from the current values, so they keep no state.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

/// <summary>
/// The one row of the preferred vias grid: the rule's minimum, preferred and maximum via diameter
/// and hole size. Each edit is one undo step; a value out of order with the others of its kind
/// (minimum above preferred or maximum, ...) is marked invalid.
/// </summary>
internal sealed class RoutingViasPreferredItemViewModel : ViewModelBase, IRowSourceViewModel
{
    /// <summary>
    /// The rule whose values this row shows; every read and write goes to it, and it is never
    /// replaced.
    /// </summary>
    private readonly IRoutingViasData ruleData;
    private readonly IRepository repository;
    private readonly IRuleInfoProvider ruleInfoProvider;

    public RoutingViasPreferredItemViewModel(IRoutingViasData ruleData, IRepository repository, IRuleInfoProvider ruleInfoProvider,
        IMessenger messenger, IUndoManager undoManager)
        : base(messenger, undoManager)
    {
        this.ruleData = ruleData;
        this.repository = repository;
        this.ruleInfoProvider = ruleInfoProvider;
    }

    /// <summary>
    /// Defaults to true, and nothing in this class changes it.
    /// </summary>
    public bool IsVisible { get; set; } = true;

    public LengthValue DiameterMin
    {
        get => ruleData.ViaDiameterMin;
        set => SetValue(value, Resources.UndoCmdDesc_Physical_ViaDiameterMin, () => repository.Rules.RoutingViasSetViaDiameterMin(ruleData, value));
    }

    public LengthValue DiameterPreferred
    {
        get => ruleData.ViaDiameterPreferred;
        set => SetValue(value, Resources.UndoCmdDesc_Physical_ViaDiameterPreferred, () => repository.Rules.RoutingViasSetViaDiameterPreferred(ruleData, value));
    }

    public LengthValue DiameterMax
    {
        get => ruleData.ViaDiameterMax;
        set => SetValue(value, Resources.UndoCmdDesc_Physical_ViaDiameterMax, () => repository.Rules.RoutingViasSetViaDiameterMax(ruleData, value));
    }

    public LengthValue HoleSizeMin
    {
        get => ruleData.ViaHoleSizeMin;
        set => SetValue(value, Resources.UndoCmdDesc_Physical_ViaHoleSizeMin, () => repository.Rules.RoutingViasSetViaHoleSizeMin(ruleData, value));
    }

    public LengthValue HoleSizePreferred
    {
        get => ruleData.ViaHoleSizePreferred;
        set => SetValue(value, Resources.UndoCmdDesc_Physical_ViaHoleSizePreferred, () => repository.Rules.RoutingViasSetViaHoleSizePreferred(ruleData, value));
    }

    public LengthValue HoleSizeMax
    {
        get => ruleData.ViaHoleSizeMax;
        set => SetValue(value, Resources.UndoCmdDesc_Physical_ViaHoleSizeMax, () => repository.Rules.RoutingViasSetViaHoleSizeMax(ruleData, value));
    }

    /// <summary>
    /// The comparisons are strict, so equal values are valid. Diameters of 0.3, 0.3 and 0.5 set no
    /// flag. With 0.6, 0.5 and 0.8, minimum is invalid (0.6 &gt; 0.5) and preferred is invalid (0.5
    /// &lt; 0.6), while maximum stays valid.
    /// </summary>
    public bool IsDiameterMinInvalid => DiameterMin > DiameterPreferred || DiameterMin > DiameterMax;

    public bool IsDiameterPreferredInvalid => DiameterPreferred < DiameterMin || DiameterPreferred > DiameterMax;

    public bool IsDiameterMaxInvalid => DiameterMax < DiameterMin || DiameterMax < DiameterPreferred;

    public bool IsHoleSizeMinInvalid => HoleSizeMin > HoleSizePreferred || HoleSizeMin > HoleSizeMax;

    public bool IsHoleSizePreferredInvalid => HoleSizePreferred < HoleSizeMin || HoleSizePreferred > HoleSizeMax;

    public bool IsHoleSizeMaxInvalid => HoleSizeMax < HoleSizeMin || HoleSizeMax < HoleSizePreferred;

    /// <summary>
    /// CallerMemberName fills propertyName with the calling setter's property name, so setting
    /// DiameterMin raises a change for DiameterMin only.
    /// </summary>
    private void SetValue(LengthValue value, string descriptionTemplate, System.Action write, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        // The undo description is the template formatted with the new value. The rule info is null
        // when no provider was given, and the rule type and AutoId tie the step to this rule.
        var context = RuleModificationContext.Create(string.Format(descriptionTemplate, value),
            ruleInfoProvider?.GetRuleInfo(), ruleData.RuleType, ruleData.AutoId);
        // The using block ends the transaction even if the write throws, in which case no change
        // is raised; on success, the change is raised only after the transaction has ended.
        using (UndoManager.StartTransaction(context))
        {
            write();
        }

        OnPropertyChanged(propertyName);
    }
}
