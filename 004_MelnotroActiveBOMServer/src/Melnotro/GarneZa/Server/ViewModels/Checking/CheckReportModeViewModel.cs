/*
 * Supplies the fixed set of report-mode choices for a BOM check. There is one mode per issue level
 * (Error, Warning, Information), plus NoReport, built with a null level argument, and Report,
 * whose level is fixed at Error. The constructors are private, so callers get instances only
 * through For, All, ReportNoReport or the two static properties, and equal modes share one object.
 * DisplayText is what the view shows, and CompareTo orders modes by their settings level.
 */
using Melnotro.GarneZa.Validation;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM.Validation;
using DevExpress.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.GarneZa.Server.ViewModels.Checking
{
    public sealed class CheckReportModeViewModel : IComparable
    {
        /// <summary>
        /// Holds one shared instance per listed level, and both For and All read from it. Only
        /// these three levels are accepted by For; any other value makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly
            Dictionary<IssueLevel, CheckReportModeViewModel> modes = 
                new List<IssueLevel>
                {
                    IssueLevel.Error,
                    IssueLevel.Warning,
                    IssueLevel.Information
                }
                .ToDictionary(level => level, level => new CheckReportModeViewModel(level));

        /// <summary>
        /// Extra checks are treated as disabled by comparing their stored level with this mode's
        /// level.
        /// </summary>
        public static CheckReportModeViewModel NoReport { get; } 
            = new CheckReportModeViewModel(
                new BomCheckSettings(null, default),
                "Disabled"); // Should be reresented as a separate single mode

        /// <summary>
        /// Report settings level, Error always.
        /// Represented the same way as modes with levels
        /// </summary>
        public static CheckReportModeViewModel Report { get; } 
            = new CheckReportModeViewModel(
                new BomCheckSettings(IssueLevel.Error, default),
                IssueLevelViewModel.ForLevel(IssueLevel.Error).DisplayName);

        public static CheckReportModeViewModel For(IssueLevel settingsLevel)
            => modes[settingsLevel];

        public IBomCheckSettings Settings { get; }

        public string DisplayText { get; }

        public static IReadOnlyList<CheckReportModeViewModel> All { get; } =
            modes.Keys.Select(level => modes[level]).ToList();

        /// <summary>
        /// Static initializers run in text order, so this must stay below All and NoReport, or it
        /// would read null from them.
        /// </summary>
        public static IReadOnlyList<CheckReportModeViewModel> ReportNoReport { get; } =
            All.OfType<CheckReportModeViewModel>().Concat(new[] { NoReport }).ToList();
        
        private CheckReportModeViewModel(Melnotro.ActiveBOM.Validation.BomCheckSettings settings, string displayText)
        {
            Settings = settings;
            DisplayText = displayText;
        }

        private CheckReportModeViewModel(IssueLevel level)
        {
            Settings = BomCheckSettings.With(level);
            DisplayText = IssueLevelViewModel.ForLevel(level).DisplayName;
        }

        /// <summary>
        /// When this mode's Level is null, as NoReport's can be, the result is 0, so it compares
        /// equal to anything.
        /// </summary>
        public int CompareTo(object obj)
            => Settings.Level?.CompareTo((obj as CheckReportModeViewModel)?.Settings?.Level) ?? 0;

        public override string ToString()
            => DisplayText;
    }
}
