/*
 * Builds the preferred vias grid from RoutingViasPreferredItemViewModel rows: Initialize registers
 * six length columns in a fixed order and refreshes the rows, and an edit of several cells is
 * recorded under one multi-edit undo context.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

/// <summary>
/// The preferred vias grid: the minimum, preferred and maximum via diameter and hole size of the
/// rule, in one row.
/// </summary>
internal sealed class RoutingViasPreferredViewModel : BaseRulesViewModel<RoutingViasPreferredItemViewModel>
{
    public RoutingViasPreferredViewModel(IMessenger messenger, IUndoManager undoManager, IFeatureSupportInfoProvider featureSupportInfoProvider)
        : base(messenger, undoManager, false, featureSupportInfoProvider)
    {
    }

    /// <summary>
    /// base.Initialize runs first. The columns are then registered, diameters before hole sizes and
    /// each as minimum, preferred and maximum; this order is the column order, and each shows its
    /// LengthValue through LengthValueConverter at DefaultLengthValueWidth.
    /// </summary>
    public override void Initialize(object options = null)
    {
        base.Initialize(options);
        RegisterTextColumn(model => model.DiameterMin, Resources.ViewModel_Rule_ViaMinDiameter, LengthValueConverter, DefaultLengthValueWidth);
        RegisterTextColumn(model => model.DiameterPreferred, Resources.ViewModel_Rule_ViaPreferredDiameter, LengthValueConverter, DefaultLengthValueWidth);
        RegisterTextColumn(model => model.DiameterMax, Resources.ViewModel_Rule_ViaMaxDiameter, LengthValueConverter, DefaultLengthValueWidth);
        RegisterTextColumn(model => model.HoleSizeMin, Resources.ViewModel_Rule_ViaMinHoleSize, LengthValueConverter, DefaultLengthValueWidth);
        RegisterTextColumn(model => model.HoleSizePreferred, Resources.ViewModel_Rule_ViaPreferredHoleSize, LengthValueConverter, DefaultLengthValueWidth);
        RegisterTextColumn(model => model.HoleSizeMax, Resources.ViewModel_Rule_ViaMaxHoleSize, LengthValueConverter, DefaultLengthValueWidth);
        // Called only after all six columns exist, so the refresh already sees the full column
        // set.
        NotifyRowsChanged();
    }

    /// <summary>
    /// The context is not tied to a single rule; it carries the multi-edit description and the
    /// Physical data domain.
    /// </summary>
    protected override ModificationContext GetBatchModificationContext()
    {
        return MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_RoutingViasPreferred, DataDomain.Physical);
    }
}
