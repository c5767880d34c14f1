/*
 * Shows one via template of a routing vias rule as a grid row, and lets the user switch whether
 * the rule uses that template. The text columns (library, diameter range, hole size) and the raw
 * length values both come from the template. Each real change of the enabled flag goes through the
 * repository inside an undo transaction labelled with the template's name and the rule's identity.
 * A property change is raised only after that transaction closes. The grid's tri-state checkbox
 * reads and writes the same flag through IBooleanSource.
 */
using System;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

/// <summary>
/// One row of the via templates grid: a via template of the rule, whether the rule uses it (a
/// change is one undo step), and its sizes.
/// </summary>
internal sealed class RoutingViasTemplateItemViewModel : ViewModelBase, IRowSourceViewModel, IBooleanSource
{
    /// <summary>
    /// The rule that owns the template; its RuleType and AutoId identify the rule in the undo
    /// context.
    /// </summary>
    private readonly IRoutingViasData ruleData;
    private readonly IRoutingViasTemplateData template;
    private readonly IRepository repository;
    private readonly IRuleInfoProvider ruleInfoProvider;

    public RoutingViasTemplateItemViewModel(IRoutingViasData ruleData, IRoutingViasTemplateData template, IRepository repository,
        IRuleInfoProvider ruleInfoProvider, IMessenger messenger, IUndoManager undoManager)
        : base(messenger, undoManager)
    {
        this.ruleData = ruleData;
        this.template = template;
        this.repository = repository;
        this.ruleInfoProvider = ruleInfoProvider;
    }

    /// <summary>
    /// Rows start visible; the grid's filtering can set this.
    /// </summary>
    public bool IsVisible { get; set; } = true;

    public IRoutingViasData GetRuleData => ruleData;

    public IRuleInfoProvider GetRuleInfoProvider => ruleInfoProvider;

    public string Name => template.Name;

    /// <summary>
    /// A null or empty library shows the resource text for an unknown library.
    /// </summary>
    public string Library => string.IsNullOrEmpty(template.Library) ? Resources.Data_ViaTemplateLibrary_Unknown : template.Library;

    /// <summary>
    /// Both diameter bounds are joined into one range string by RuleFormatterHelper.
    /// </summary>
    public string Diameter => RuleFormatterHelper.GetRangeValue(template.MinDiameter, template.MaxDiameter);

    public string HoleSize => template.HoleSize.ToString();

    public LengthValue DiameterMinLengthValue => template.MinDiameter;

    public LengthValue DiameterMaxLengthValue => template.MaxDiameter;

    public LengthValue HoleSizeLengthValue => template.HoleSize;

    public bool IsEnabled
    {
        get => template.IsEnabled;
        set
        {
            // Setting the current value returns at once, so it records no undo step and raises no
            // notification.
            if (template.IsEnabled == value)
            {
                return;
            }

            // The description picks the enabled or disabled text and fills in the template name. A
            // null ruleInfoProvider passes null rule info.
            var context = RuleModificationContext.Create(
                string.Format(value ? Resources.UndoCmdDesc_Physical_ViaTemplateEnebaled : Resources.UndoCmdDesc_Physical_ViaTemplateDisabled, Name),
                ruleInfoProvider?.GetRuleInfo(), ruleData.RuleType, ruleData.AutoId);
            // The repository change happens inside the transaction, so the undo manager records it
            // as one step.
            using (UndoManager.StartTransaction(context))
            {
                repository.Rules.RoutingViasSetsTemplateItemEnabled(template, value);
            }

            // The notification is raised after the transaction is disposed, so listeners see the
            // committed state.
            OnPropertyChanged(nameof(IsEnabled));
        }
    }

    bool? IBooleanSource.IsChecked
    {
        get => IsEnabled;
        // An indeterminate (null) checkbox value counts as false, so the template is disabled.
        set => IsEnabled = value == true;
    }
}
