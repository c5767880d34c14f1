/*
 * Represents one layer row of the neck-down grid. The length is held as display text in a local
 * field, which UpdateValues reloads from the layer data. Setting the length writes a new minimum
 * through the repository inside an undo transaction, then reloads the text and raises both
 * PropertyChanged and ValueChanged so the owner can react. Empty text or "N/A" clears the stored
 * value.
 */
#region Using directives

using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using System;
using System.Runtime.CompilerServices;
using Melnotro.Data.Dimensional;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal class RoutingNeckDownByLayerViewModel : ViewModelBase, IRowSourceViewModel
{
    private readonly IRoutingNeckDownByLayerData routingNeckDownByLayerData;
    private readonly IRepository repository;
    private readonly IRuleInfoProvider ruleInfoProvider;
    /// <summary>
    /// Cached display text. It stays as it is until UpdateValues runs again.
    /// </summary>
    private string lengthValue;

    /// <summary>
    /// Raised after each Length change, carrying the property name, in addition to PropertyChanged.
    /// </summary>
    public event EventHandler<System.ComponentModel.PropertyChangedEventArgs> ValueChanged;
    /// <summary>
    /// The grid's row lookup counts only rows where this is true.
    /// </summary>
    public bool IsVisible { get; set; } = true;

    #region Constructors

    public RoutingNeckDownByLayerViewModel(IRoutingNeckDownByLayerData routingNeckDownByLayer,
        IRuleInfoProvider ruleInfoProvider, IRepository repository, IUndoManager undoManager)
        : base(undoManager)
    {
        routingNeckDownByLayerData = routingNeckDownByLayer;
        this.repository = repository;
        this.ruleInfoProvider = ruleInfoProvider;
        UpdateValues();
    }

    #endregion // Constructors

    #region Properties

    public int Order => routingNeckDownByLayerData.Order;

    public uint Identity => routingNeckDownByLayerData.LayerId;

    public string Name => routingNeckDownByLayerData.LayerName;

    public uint LayerColor => routingNeckDownByLayerData.LayerColor;

    public string Length
    {
        get => lengthValue;
        set
        {
            var modificationContext = RuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_Physical_RoutingNeckDownLengthByLayer, value),
                ruleInfoProvider?.GetRuleInfo(), routingNeckDownByLayerData.Rule.RuleType, routingNeckDownByLayerData.Rule.AutoId);

            using (UndoManager.StartTransaction(modificationContext))
            {
                // Empty text or "N/A" in any letter case sets the value to null. TryParse still
                // runs afterwards, and if it fails the null stands. Text that neither clears nor
                // parses leaves the data unchanged, and UpdateValues brings back the previous
                // text.
                if (string.IsNullOrEmpty(value) ||
                    string.Equals(value, "N/A", StringComparison.OrdinalIgnoreCase))
                {
                    repository.Rules.SetRoutingNeckDownByLayerMinimum(routingNeckDownByLayerData, null);
                }

                if (LengthValue.TryParse(value, out LengthValue result))
                {
                    repository.Rules.SetRoutingNeckDownByLayerMinimum(routingNeckDownByLayerData, result);
                }

                // The displayed text is rebuilt from the stored value, not taken from what was
                // typed.
                UpdateValues();

                OnValueChanged();
            }
        }
    }

    #endregion // Properties

    #region Events

    /// <summary>
    /// CallerMemberName supplies the calling member's name, so a call from the Length setter
    /// reports "Length".
    /// </summary>
    protected virtual void OnValueChanged([CallerMemberName] string property = null)
    {
        OnPropertyChanged(property);
        ValueChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(property));
    }

    public void UpdateValues()
    {
        // A missing data object and a length with no value both give "N/A".
        lengthValue = routingNeckDownByLayerData?.Length.HasValue == true
            ? routingNeckDownByLayerData.Length.ToString()
            : "N/A";
    }

    #endregion // Events
}
