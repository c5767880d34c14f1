/*
 * Edits a routing neck-down rule: one rule-wide length plus a per-layer grid held in
 * NeckDownByLayers. Construction builds the grid with one row per layer entry of the rule, with
 * modification handling suspended by messages while it runs. Setting the rule-wide length writes
 * through the repository in a transaction, then every row reloads its text and re-announces it. A
 * row edit comes back through ValueChanged, which refreshes the grid and re-announces the summary
 * text. Undo rebuilds all rows from the data.
 */
#region Using directives

using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Messages.Rules;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using ConstraintsManager.UI.Extensions;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class RoutingNeckDownViewModel : BaseRuleViewModel<IRoutingNeckDownData>, ITrackableViewModel
{
    #region Constructors

    public RoutingNeckDownViewModel(IRoutingNeckDownData ruleData, IRepository repository, IMessenger messenger,
        IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
        : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        // Runs in the constructor, so NeckDownByLayers is set before any property is read.
        Initialize();
    }

    private readonly HashSet<string> trackableProperties = new(System.StringComparer.OrdinalIgnoreCase)
    {
            nameof(LengthValue)
    };

    #endregion // Constructors

    #region Methods

    private void Initialize()
    {
        // Paired with the false message in finally, so the suspension ends even if building the
        // grid throws.
        Messenger.Send(new SuspendModificationMessage(this, true));

        try
        {
            NeckDownByLayers = new NeckDownByLayersViewModel(Messenger, UndoManager, Repository.FeatureSupportInfoProvider);
            FillByLayersViewModels();
            RefreshView();
        }
        finally
        {
            Messenger.Send(new SuspendModificationMessage(this, false));
        }
    }

    private void FillByLayersViewModels()
    {
        NeckDownByLayers.Items.Clear();

        // Builds one row per value in the layer map, in the map's enumeration order.
        foreach (var layerData in RuleData.LayersDataMap.Values)
        {
            var viewModel =
                new RoutingNeckDownByLayerViewModel(layerData, RuleInfoProvider, Repository, UndoManager);
            // This subscription lets a row edit refresh the grid and the rule-wide summary.
            viewModel.ValueChanged += OnValueChanged;
            NeckDownByLayers.Items.Add(viewModel);
        }
    }

    private void OnValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        RefreshView();
        OnPropertyChanged(nameof(LengthValue));
    }

    #endregion // Methods

    #region Properties

    public string LengthValue
    {
        // Built from the rule data on every read. No value is cached.
        get => RuleFormatterHelper.GetNeckDownDescription(RuleData);
        set
        {
            ExecuteInTransaction(value, Resources.UndoCmdDesc_Physical_RoutingNeckDownLength, () =>
            {
                // Uses the same clear-then-parse logic as the rows: empty text or "N/A" clears the
                // length, and parsable text replaces it.
                if (string.IsNullOrEmpty(value) ||
                    string.Equals(value, "N/A", System.StringComparison.OrdinalIgnoreCase))
                {
                    Repository.Rules.RoutingNeckDownSetLength(RuleData, null);
                }

                if (Melnotro.Data.Dimensional.LengthValue.TryParse(value, out Melnotro.Data.Dimensional.LengthValue lengthValue))
                {
                    Repository.Rules.RoutingNeckDownSetLength(RuleData, lengthValue);
                }

                RefreshView();
                // Every row reloads its text and raises Length, so the grid reflects the rule
                // after a rule-wide change.
                RaiseChildPropertiesChanged(nameof(RoutingNeckDownByLayerViewModel.Length));
                OnPropertyChanged(nameof(LengthValue));
            }, nameof(LengthValue));
        }
    }

    public NeckDownByLayersViewModel NeckDownByLayers { get; private set; }

    #endregion // Properties

    #region Methods

    private void RaiseChildPropertiesChanged(string propertyName)
    {
        foreach (var item in NeckDownByLayers.Items)
        {
            item.UpdateValues();
            item.RaisePropertyChanged(propertyName);
        }
    }

    private void RefreshView()
    {
        NeckDownByLayers.RefreshView();
    }

    public bool IsSupportTracking(string propertyName)
    {
        return trackableProperties.Contains(propertyName);
    }

    public override void UpdateView()
    {
        // An empty property name is the standard PropertyChanged signal that all of a row's
        // properties changed.
        foreach (var item in NeckDownByLayers.Items)
            item.RaisePropertyChanged(string.Empty);

        base.UpdateView();
    }

    public override void RefreshViewForUndo()
    {
        // Set across the whole rebuild and cleared in finally, even if the rebuild fails.
        IsUpdateSuspended = true;

        try
        {
            // Rows are recreated rather than updated, so they wrap whatever layer data the rule
            // holds after the undo.
            FillByLayersViewModels();
            RefreshView();
            UpdateView();
        }
        finally
        {
            IsUpdateSuspended = false;
        }
    }
    #endregion // Methods
}
