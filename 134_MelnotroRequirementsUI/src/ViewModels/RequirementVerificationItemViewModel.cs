using Melnotro.Controls.Wpf;
using Melnotro.Requirements.Contracts.Models;
using System.Windows.Controls;

namespace Melnotro.Requirements.UI.ViewModels;

/// <summary>
/// One verification item of a requirement: its name, status and the menu of statuses it can be
/// set to. Choosing a status sends a copy of the model with that status through the requirement's
/// status callback.
/// </summary>
public class RequirementVerificationItemViewModel : NotifyPropertyChangedBase
{
    private static readonly VerificationStatus[] SettableStatuses =
        { VerificationStatus.Unverified, VerificationStatus.PartlyVerified, VerificationStatus.Verified };

    private readonly RequirementVerificationItemModel model;
    private readonly Func<RequirementVerificationItemModel, Task> statusAsync;

    public static RequirementVerificationItemViewModel Create(RequirementVerificationItemModel model, Func<RequirementVerificationItemModel, Task> statusAsync)
    {
        return new RequirementVerificationItemViewModel(model, statusAsync);
    }

    private RequirementVerificationItemViewModel(RequirementVerificationItemModel model, Func<RequirementVerificationItemModel, Task> statusAsync)
    {
        this.model = model;
        this.statusAsync = statusAsync;
        StatusesMenu = SettableStatuses.Select(status => new MenuItem
        {
            Header = status.ToString(),
            IsCheckable = true,
            IsChecked = status == model.Status,
            Command = new SimpleCommand(() => SetStatus(status)),
        }).ToList();
    }

    public string Name => model.Name;

    public VerificationStatus Status => model.Status;

    public IReadOnlyList<MenuItem> StatusesMenu { get; }

    private void SetStatus(VerificationStatus status)
    {
        if (status == model.Status)
            return;

        var changed = model.Clone();
        changed.Status = status;
        statusAsync(changed);
    }
}
