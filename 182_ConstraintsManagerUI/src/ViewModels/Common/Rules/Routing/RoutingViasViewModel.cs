/*
 * Presents one routing vias rule as either a single editable "preferred" row or a grid of template
 * rows, and keeps rule-level summary values in step with whichever rows are active. The
 * constructor builds both grid models from the rule data, listens to every row's PropertyChanged,
 * and shows the template grid only if at least one template starts enabled. Range getters take
 * their values from enabled template rows when the rule is template-based, and fall back to the
 * rule data otherwise. Row changes and setters clear the cached style description, redraw the
 * shown grid and raise the dependent notifications, while edits go through the base transaction
 * helper with an undo description.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Infrastructure.Messaging.Interfaces;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.ValueObjects;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Views.Edp.Controls;
using Melnotro.Data.Dimensional;
using DevExpress.Mvvm.Native;
using ConstraintsManager.UI.Properties;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

/// <summary>
/// View model for the routing vias rule; it also reports which of its properties take part in
/// cache-invalidation tracking.
/// </summary>
internal sealed class RoutingViasViewModel : BaseRuleViewModel<IRoutingViasData>, ITrackableViewModel
{
    /// <summary>
    /// Cached style text that the ViaStyleDescription getter returns when it is non-empty; every
    /// change path resets it to null before raising ViaStyleDescription so the text is rebuilt.
    /// </summary>
    private string viaStyleDescription;
    /// <summary>
    /// Last selected mode. It is set in the constructor and in the SelectedRoutingViasMode setter,
    /// and ShouldShowTemplateSelectionInfo reads it.
    /// </summary>
    private RoutingViasMode viasMode;

    public RoutingViasViewModel(
        IRoutingViasData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider)
        : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        // The preferred grid gets exactly one row, bound to the whole rule data rather than to a
        // template.
        RoutingViasPreferred = new RoutingViasPreferredViewModel(Messenger, UndoManager,
            Repository.FeatureSupportInfoProvider);
        RoutingViasPreferred.Items.Add(new RoutingViasPreferredItemViewModel(
            ruleData,
            repository,
            ruleInfoProvider,
            messenger, undoManager));

        // Subscribing here lets size edits on the preferred row refresh the summary values and
        // validation state.
        foreach (var item in RoutingViasPreferred.Items)
            item.PropertyChanged += OnPreferredPropertyChanged;


        RoutingViasTemplates = new RoutingViasTemplatesViewModel(Messenger, UndoManager,
            Repository.FeatureSupportInfoProvider);
        // One template row per template in the rule data, kept in the same order.
        foreach (var item in ruleData.Templates)
        {
            RoutingViasTemplates.Items.Add(new RoutingViasTemplateItemViewModel(
                RuleData,
                item,
                repository,
                ruleInfoProvider,
                messenger,
                undoManager));
        }

        foreach (var item in RoutingViasTemplates.Items)
            item.PropertyChanged += OnTemplatesPropertyChanged;

        // The template grid is shown at start only if some template is enabled; with templates
        // present but all disabled, the preferred grid is shown.
        var isTemplateVioaSelected = RoutingViasTemplates.Items.Any(item => item.IsEnabled);
        RoutingViasBaseViewModel = isTemplateVioaSelected ? RoutingViasTemplates : RoutingViasPreferred;

        // The Preferred entry is passed true, while the Templates entry is passed whether any
        // template rows exist.
        RoutingViasModes =
        [
            new RoutingViasModeViewModel(RoutingViasMode.Preferred,
                Resources.ViewModel_Routing_Vias_Mode_Preferred, true),
            new RoutingViasModeViewModel(RoutingViasMode.Templates,
                Resources.ViewModel_Routing_Vias_Mode_Templates, RoutingViasTemplates.Items.Any())
        ];

        // Must run after RoutingViasModes is assigned, because the getter searches that collection
        // for the mode matching the grid picked above.
        viasMode = SelectedRoutingViasMode.ViasMode;
    }

    /// <summary>
    /// Gets a value indicating whether the vias mode selection is triggered from code.
    /// </summary>
    public bool IsInternalModeSelection { get; private set; } = true; //check if the vias mode selection is triggers from code

    /// <summary>
    /// Gets a value indicating whether the template selection info should be displayed.
    /// </summary>
    public bool ShowTemplateSelectionInfo => ShouldShowTemplateSelectionInfo();

    public ObservableCollection<RoutingViasModeViewModel> RoutingViasModes { get; internal set; }

    /// <summary>
    /// The getter is derived from which grid is shown, not from the viasMode field.
    /// </summary>
    public RoutingViasModeViewModel SelectedRoutingViasMode
    {
        get => GetCurrentViasMode();
        set
        {
            viasMode = value.ViasMode;

            // Switching to Preferred disables every template inside one undo transaction, so a
            // single undo restores them all. Each IsEnabled change also fires
            // OnTemplatesPropertyChanged, which moves ViaType back to Preferred.
            if (viasMode == RoutingViasMode.Preferred)
            {
                // Marks the selection as coming from the user rather than from code.
                IsInternalModeSelection = false;
                var undoTransactionContext = RuleModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Physical_ViaTemplateSetAllToDisabled),
                    RuleInfoProvider.GetRuleInfo(),
                    RuleData.RuleType,
                    RuleData.AutoId);

                using (UndoManager.StartTransaction(undoTransactionContext))
                {
                    foreach (var item in RoutingViasTemplates.Items)
                    {
                        item.IsEnabled = false;
                    }
                }
            }


            // Choosing Templates only swaps the grid and enables no template, so
            // ShowTemplateSelectionInfo becomes true when template rows exist but none is enabled.
            RoutingViasBaseViewModel = viasMode == RoutingViasMode.Templates ? RoutingViasTemplates : RoutingViasPreferred;

            RaisePropertyChanged(nameof(SelectedRoutingViasMode));
            RaisePropertyChanged(nameof(RoutingViasBaseViewModel));
            RaisePropertyChanged(nameof(ShowTemplateSelectionInfo));
            RaisePropertyChanged(nameof(IsTemplateBased));
        }
    }

    /// <summary>
    /// Grid model currently shown; it is either RoutingViasPreferred or RoutingViasTemplates.
    /// </summary>
    public IFastGridModel RoutingViasBaseViewModel { get; internal set; }

    public RoutingViasPreferredViewModel RoutingViasPreferred { get; }

    public RoutingViasTemplatesViewModel RoutingViasTemplates { get; internal set; }

    public RoutingViaType ViaType
    {
        // The setter passes an empty action, so only the base helper acts on the value and
        // property name.
        get => RuleData.ViaType;
        set
        {
            ExecuteInTransaction(value,
                Resources.UndoCmdDesc_Physical_ViaType,
                () => { },
                nameof(ViaType));
        }
    }

    /// <summary>
    /// Gets or sets the via diameter value.
    /// Setter sets preferred diameter range to parameters value.
    /// Getter gets range from the enabled templates. If no templates are found gets range from the preferred mode props.
    /// </summary>
    public string ViaDiameterValue
    {
        get
        {
            if (ViaType == RoutingViaType.Preferred || AreAllTemplatesDisabled())
                return RuleFormatterHelper.GetRangeValue(RuleData.ViaDiameterMin, RuleData.ViaDiameterMax);

            // Takes the smallest minimum and the largest maximum over the enabled templates. For
            // example, enabled templates with diameter bounds 0.3–0.5 and 0.4–0.6 give the range
            // 0.3–0.6.
            var min = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Min(item => item.DiameterMinLengthValue);
            var max = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Max(item => item.DiameterMaxLengthValue);

            // Covers a null template model or null item values by falling back to the rule data's
            // stored range.
            if (!min.HasValue || !max.HasValue)
                return RuleFormatterHelper.GetRangeValue(RuleData.ViaDiameterMin, RuleData.ViaDiameterMax);

            return RuleFormatterHelper.GetRangeValue(min.Value, max.Value);
        }
        set
        {
            ExecuteInTransaction(value,
                Resources.UndoCmdDesc_Physical_ViaDiameter,
                () =>
                    {
                        IsInternalModeSelection = false;
                        // The parsed value is written as min, max and preferred alike, which
                        // collapses the range to one value. In template mode, or when parsing
                        // fails, nothing is written, but the notifications below are still raised.
                        if (!IsTemplateBased && LengthValue.TryParse(value, out var parsedValue))
                        {
                            Repository.Rules.RoutingViasSetViaDiameterMin(RuleData, parsedValue);
                            Repository.Rules.RoutingViasSetViaDiameterMax(RuleData, parsedValue);
                            Repository.Rules.RoutingViasSetViaDiameterPreferred(RuleData, parsedValue);
                        }
                        RaisePropertyChanged(nameof(ViaDiameterValue));
                        viaStyleDescription = null;
                        RaisePropertyChanged(nameof(ViaStyleDescription));
                        TryNotifyRows();
                    }
                ,
                nameof(ViaDiameterValue));
        }
    }

    public LengthValue ViaDiameterMin
    {
        // Same source rule as the lower bound of ViaDiameterValue.
        get
        {
            if (ViaType == RoutingViaType.Preferred || AreAllTemplatesDisabled())
                return RuleData.ViaDiameterMin;

            var min = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Min(item => item.DiameterMinLengthValue);

            if (!min.HasValue)
                return RuleData.ViaDiameterMin;

            return min.Value;
        }
    }

    public LengthValue ViaDiameterMax
    {
        // Same source rule as the upper bound of ViaDiameterValue.
        get
        {
            if (ViaType == RoutingViaType.Preferred || AreAllTemplatesDisabled())
                return RuleData.ViaDiameterMax;

            var max = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Max(item => item.DiameterMaxLengthValue);

            if (!max.HasValue)
                return RuleData.ViaDiameterMax;

            return max.Value;
        }
    }

    public LengthValue ViaDiameterPreferred
    {
        // Always read from the rule data, whatever the via type.
        get => RuleData.ViaDiameterPreferred;
        set
        {
            ExecuteInTransaction(value,
                Resources.UndoCmdDesc_Physical_ViaDiameterPreferred,
                () => { },
                nameof(ViaDiameterPreferred));
        }
    }

    /// <summary>
    /// Gets or sets the via hole size value.
    /// Setter sets preferred hole size range to parameters value.
    /// Getter gets range from the enabled templates. If no templates are found gets range from the preferred mode props.
    /// </summary>
    public string ViaHoleSizeValue
    {
        get
        {
            if (ViaType == RoutingViaType.Preferred || AreAllTemplatesDisabled())
                return RuleFormatterHelper.GetRangeValue(
                    RuleData.ViaHoleSizeMin, RuleData.ViaHoleSizeMax);

            // Each template row supplies one hole size, so both bounds come from the same
            // property. For example, enabled templates with hole sizes 0.2 and 0.25 give 0.2–0.25.
            var min = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Min(item => item.HoleSizeLengthValue);
            var max = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Max(item => item.HoleSizeLengthValue);

            if (!min.HasValue || !max.HasValue)
                return RuleFormatterHelper.GetRangeValue(RuleData.ViaHoleSizeMin, RuleData.ViaHoleSizeMax);

            return RuleFormatterHelper.GetRangeValue(min.Value, max.Value);
        }
        set
        {
            ExecuteInTransaction(value,
                Resources.UndoCmdDesc_Physical_ViaHoleSize,
                () =>
                    {
                        IsInternalModeSelection = false;
                        // As with diameter, one parsed value sets the min, max and preferred hole
                        // size, and only in preferred mode.
                        if (!IsTemplateBased && LengthValue.TryParse(value, out var parsedValue))
                        {
                            Repository.Rules.RoutingViasSetViaHoleSizeMin(RuleData, parsedValue);
                            Repository.Rules.RoutingViasSetViaHoleSizeMax(RuleData, parsedValue);
                            Repository.Rules.RoutingViasSetViaHoleSizePreferred(RuleData, parsedValue);
                        }
                        RaisePropertyChanged(nameof(ViaHoleSizeValue));
                        viaStyleDescription = null;
                        RaisePropertyChanged(nameof(ViaStyleDescription));
                        TryNotifyRows();
                    }
                ,
                nameof(ViaHoleSizeValue));
        }
    }

    public LengthValue ViaHoleSizeMin
    {
        get
        {
            // Same source rule as the lower bound of ViaHoleSizeValue.
            if (ViaType == RoutingViaType.Preferred || AreAllTemplatesDisabled())
                return RuleData.ViaHoleSizeMin;

            var min = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Min(item => item.HoleSizeLengthValue);

            if (!min.HasValue)
                return RuleData.ViaHoleSizeMin;

            return min.Value;
        }
    }

    public LengthValue ViaHoleSizeMax
    {
        get
        {
            // Same source rule as the upper bound of ViaHoleSizeValue.
            if (ViaType == RoutingViaType.Preferred || AreAllTemplatesDisabled())
                return RuleData.ViaHoleSizeMax;

            var max = RoutingViasTemplates?.Items.Where(item => item.IsEnabled).Max(item => item.HoleSizeLengthValue);

            if (!max.HasValue)
                return RuleData.ViaHoleSizeMax;

            return max.Value;
        }
    }

    public LengthValue ViaHoleSizePreferred
    {
        // Always read from the rule data, whatever the via type.
        get => RuleData.ViaHoleSizePreferred;
        set
        {
            ExecuteInTransaction(value,
                Resources.UndoCmdDesc_Physical_ViaHoleSizePreferred,
                () => { },
                nameof(ViaHoleSizePreferred));
        }
    }

    public string ViaStyleDescription
    {
        get
        {
            if (!string.IsNullOrEmpty(viaStyleDescription))
                return viaStyleDescription;

            // The check uses the row view models, but the names come from RuleData.Templates.
            // Enabled templates named A and B give "A, B".
            if (RoutingViasTemplates.Items.Any(template => template.IsEnabled))
                return string.Join(", ", RuleData.Templates.Where(template => template.IsEnabled).Select(template => template.Name));

            // With no enabled template, the text is the diameter range followed by the hole-size
            // range.
            return RuleFormatterHelper.GetRangeValue(RuleData.ViaDiameterMin, RuleData.ViaDiameterMax) + ", "
                + RuleFormatterHelper.GetRangeValue(RuleData.ViaHoleSizeMin, RuleData.ViaHoleSizeMax);
        }
    }

    public bool IsTemplateBased => ViaType == RoutingViaType.Templates;

    /// <summary>
    /// Indicates whether a specified property should be track for a cache invalidation.
    /// </summary>
    /// <param name="propertyName">The property name.</param>
    /// <returns><c>true</c> if a specified property should be track for a cache invalidation; otherwise, <c>false</c>.</returns>
    public bool IsSupportTracking(string propertyName)
        => trackableProperties.Contains(propertyName);

    /// <summary>
    /// Only the preferred row's six invalid flags count, and only while the via type is Preferred;
    /// template rows never report an error here.
    /// </summary>
    public override bool HasValidationError => ViaType == RoutingViaType.Preferred && RoutingViasPreferred.Items.Any(
        item => item.IsDiameterMaxInvalid
            || item.IsDiameterMinInvalid
            || item.IsDiameterPreferredInvalid
            || item.IsHoleSizeMaxInvalid
            || item.IsHoleSizeMinInvalid
            || item.IsHoleSizePreferredInvalid);

    /// <summary>
    /// Clears the cache and refreshes the summary values and the shown grid before the base update
    /// runs.
    /// </summary>
    public override void UpdateView()
    {
        viaStyleDescription = null;
        RaisePropertyChanged(nameof(ViaStyleDescription));
        RaisePropertyChanged(nameof(ViaDiameterValue));
        RaisePropertyChanged(nameof(ViaHoleSizeValue));
        RaisePropertyChanged(nameof(IsTemplateBased));
        TryNotifyRows();
        base.UpdateView();
    }

    /// <summary>
    /// Adds the style text and mode selection to the base list of internal names, compared
    /// case-insensitively.
    /// </summary>
    public override bool IsInternalProperty(string propertyName)
        => base.IsInternalProperty(propertyName)
        || string.Equals(propertyName, nameof(ViaStyleDescription), StringComparison.OrdinalIgnoreCase)
        || string.Equals(propertyName, nameof(SelectedRoutingViasMode), StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Matching ignores case. ViaStyleDescription, the mode selection and ShowTemplateSelectionInfo
    /// are not tracked.
    /// </summary>
    private readonly HashSet<string> trackableProperties = new(StringComparer.OrdinalIgnoreCase)
    {
        nameof(ViaType),
        nameof(ViaDiameterMin),
        nameof(ViaDiameterMax),
        nameof(ViaDiameterPreferred),
        nameof(ViaHoleSizeMin),
        nameof(ViaHoleSizeMax),
        nameof(ViaHoleSizePreferred),
        nameof(ViaHoleSizeValue),
        nameof(ViaDiameterValue),
    };

    /// <summary>
    /// Invalidates only the grid currently shown; the hidden grid is not redrawn here.
    /// </summary>
    private void TryNotifyRows()
    {
        if (RoutingViasBaseViewModel is RoutingViasPreferredViewModel preferredModel)
        {
            preferredModel.InvalidateAll();
        }
        else if (RoutingViasBaseViewModel is RoutingViasTemplatesViewModel templatesModel)
        {
            templatesModel.InvalidateAll();
        }
    }

    private RoutingViasModeViewModel GetCurrentViasMode()
    {
        // FirstOrDefault returns null if RoutingViasModes has no entry for the current mode.
        var currentMode = RoutingViasBaseViewModel is RoutingViasTemplatesViewModel
            ? RoutingViasMode.Templates
            : RoutingViasMode.Preferred;

        return RoutingViasModes.FirstOrDefault(mode => mode.ViasMode == currentMode);
    }

    /// <summary>
    /// Reacts only to IsEnabled changes on template rows; other properties are ignored.
    /// </summary>
    private void OnTemplatesPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (sender is not RoutingViasTemplateItemViewModel)
            return;

        if (e.PropertyName == nameof(RoutingViasTemplateItemViewModel.IsEnabled))
        {
            viaStyleDescription = null;
            TryNotifyRows();

            // ViaType follows the template rows, so disabling the last enabled template sets it to
            // Preferred. The assignment goes through ExecuteInTransaction, like a user edit.
            ViaType = RoutingViasTemplates.Items.Any(item => item.IsEnabled) ? RoutingViaType.Templates : RoutingViaType.Preferred;

            RaisePropertyChanged(nameof(IsTemplateBased));
            RaisePropertyChanged(nameof(ViaStyleDescription));
            RaisePropertyChanged(nameof(ViaHoleSizeValue));
            RaisePropertyChanged(nameof(ViaDiameterValue));
            RaisePropertyChanged(nameof(ShowTemplateSelectionInfo));
        }
    }

    /// <summary>
    /// Handles only the six size properties of the preferred row.
    /// </summary>
    private void OnPreferredPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (sender is not RoutingViasPreferredItemViewModel)
            return;

        if (e.PropertyName is nameof(RoutingViasPreferredItemViewModel.HoleSizeMin)
            or nameof(RoutingViasPreferredItemViewModel.HoleSizePreferred)
            or nameof(RoutingViasPreferredItemViewModel.HoleSizeMax)
            or nameof(RoutingViasPreferredItemViewModel.DiameterMin)
            or nameof(RoutingViasPreferredItemViewModel.DiameterPreferred)
            or nameof(RoutingViasPreferredItemViewModel.DiameterMax))
        {
            IsInternalModeSelection = false;
            viaStyleDescription = null;
            TryNotifyRows();
            RaisePropertyChanged(nameof(ViaStyleDescription));
            RaisePropertyChanged(nameof(ViaHoleSizeValue));
            RaisePropertyChanged(nameof(ViaDiameterValue));
            RaisePropertyChanged(nameof(ShowTemplateSelectionInfo));
            // Raised here because HasValidationError reads the preferred row's invalid flags,
            // which these edits may change.
            RaisePropertyChanged(nameof(HasValidationError));
        }
    }

    /// <summary>
    /// True only in Templates mode, when at least one template row exists and none is enabled.
    /// </summary>
    private bool ShouldShowTemplateSelectionInfo()
    {
        if (RoutingViasTemplates == null)
            return false;

        if (viasMode == RoutingViasMode.Preferred)
            return false;

        if (RoutingViasTemplates.Items.Any())
            return !RoutingViasTemplates.Items.Any(item => item.IsEnabled);

        return false;
    }

    /// <summary>
    /// A null template model yields false here, since the missing result becomes true before
    /// negation. The getters then take the template branch and fall back through their HasValue
    /// checks.
    /// </summary>
    private bool AreAllTemplatesDisabled() => !(RoutingViasTemplates?.Items.Any(item => item.IsEnabled) ?? true);
}
