/*
 * Holds switches that decide which requirement items a panel shows, and tests items against them
 * one at a time. Each switch setter passes RaiseFilterChanged to SetAndRun. RaiseFilterChanged
 * raises PanelFilterChanged so a listener can refresh its view. Changing any show switch while the
 * filter is off turns the filter back on first.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf;
using Melnotro.Requirements.Contracts.Helpers;

namespace Melnotro.Requirements.UI.ViewModels;

public class PanelFilterViewModel : NotifyPropertyChangedBase
{
    public event EventHandler<EventArgs> PanelFilterChanged;

    #region property block

    private bool isFilterEnabled = true;

    public bool IsFilterEnabled
    {
        get => isFilterEnabled;
        set => SetAndRun(ref isFilterEnabled, value, () => RaiseFilterChanged());
    }

    private bool showAnnotated = true;

    public bool ShowAnnotated
    {
        get => showAnnotated;
        set => SetAndRun(ref showAnnotated, value, () => RaiseFilterChanged());
    }

    private bool showNotAnnotated = true;

    public bool ShowNotAnnotated
    {
        get => showNotAnnotated;
        set => SetAndRun(ref showNotAnnotated, value, () => RaiseFilterChanged());
    }

    private bool showVerified = true;

    public bool ShowVerified
    {
        get => showVerified;
        set => SetAndRun(ref showVerified, value, () => RaiseFilterChanged());
    }

    private bool showNotVerified = true;

    public bool ShowNotVerified
    {
        get => showNotVerified;
        set => SetAndRun(ref showNotVerified, value, () => RaiseFilterChanged());
    }

    private bool showPartiallyVerified = true;

    public bool ShowPartiallyVerified
    {
        get => showPartiallyVerified;
        set => SetAndRun(ref showPartiallyVerified, value, () => RaiseFilterChanged());
    }

    #endregion property block

    /// <summary>
    /// With the filter off, every item passes. Otherwise the item must pass both the annotation
    /// switches and the verification switches.
    /// </summary>
    public bool Filter(RequirementItemViewModel requirementItem)
    {
        if (!IsFilterEnabled)
        {
            return true;
        }

        // An item counts as annotated when at least one of its WhereUsed entries has IsNew false,
        // so entries that are all new do not count.
        bool isAnnotated = requirementItem.WhereUsed.Count(comment => !comment.IsNew) > 0;
        var isVerified = requirementItem.IsVerified;
        // Partially verified means not fully verified but with VerifiedItems above zero. For
        // example, IsVerified false with VerifiedItems 2 is partial, and with VerifiedItems 0 it
        // falls to ShowNotVerified.
        var isPartiallyVerified = !isVerified && requirementItem.VerifiedItems > 0;

        return (isAnnotated ? ShowAnnotated : ShowNotAnnotated) && (isVerified ? ShowVerified : isPartiallyVerified ? ShowPartiallyVerified : ShowNotVerified);
    }

    private void RaiseFilterChanged([CallerMemberName] string propertyName = null)
    {
        // CallerMemberName inside the setter lambdas gives the property name, such as
        // ShowVerified. The field is set directly and the change raised by hand, so re-enabling
        // does not run the IsFilterEnabled setter again.
        if (!propertyName.SameText(nameof(IsFilterEnabled)) && !IsFilterEnabled)
        {
            isFilterEnabled = true;
            RaisePropertyChanged(nameof(IsFilterEnabled));
        }

        PanelFilterChanged?.Invoke(this, EventArgs.Empty);
    }
}
