using System.Collections.Generic;
using Melnotro.BOM.Validation;

namespace Melnotro.GarneZa.Server.ViewModels;

/// <summary>
/// How an issue level is shown: its name. One shared instance a level.
/// </summary>
public sealed class IssueLevelViewModel
{
    private static readonly Dictionary<IssueLevel, IssueLevelViewModel> levels = new();

    private IssueLevelViewModel(IssueLevel level)
    {
        Level = level;
        // The levels are named by value: several enum names stand for one level.
        DisplayName = level switch
        {
            IssueLevel.Clear => "None",
            IssueLevel.Information => "Information",
            IssueLevel.Warning => "Warning",
            IssueLevel.Error => "Error",
            IssueLevel.FatalError => "Fatal Error",
            IssueLevel.Off => "Off",
            IssueLevel.Report => "Report",
            _ => level.ToString()
        };
    }

    public IssueLevel Level { get; }

    public string DisplayName { get; }

    public static IssueLevelViewModel ForLevel(IssueLevel level)
    {
        lock (levels)
        {
            if (!levels.TryGetValue(level, out var viewModel))
                levels[level] = viewModel = new IssueLevelViewModel(level);
            return viewModel;
        }
    }
}
