/*
 * Holds the result of a permission check: whether the action is allowed, plus an optional license
 * plan, description and web-page callback, set once in the constructor and exposed read-only.
 */
using System;

using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.ViewModels.Checking;
public class CheckAllowanceInfo : NotifyPropertyChangedBase
{
    public CheckAllowanceInfo(
        bool isAllowed,
        string? requiresLicensePlan = null,
        string? description = null,
        Action? openWebPage = null)
    {
        IsAllowed = isAllowed;
        RequiresLicensePlan = requiresLicensePlan;
        Description = description;
        OpenWebPage = openWebPage;
    }

    public bool IsAllowed { get; }
    public string? RequiresLicensePlan { get; }
    public string? Description { get; }
    public Action? OpenWebPage { get; }
}
