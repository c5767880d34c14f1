/*
 * Summarises a set of violations for display, ordering them worst level first, keeping that worst
 * level, and exposing the ordered lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Server.Utils;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations
{
    public class ViolationSummaryViewModel: NotifyPropertyChangedBase, IComparable<ViolationSummaryViewModel>
    {
        public ViolationSummaryViewModel(ICollection<ViolationPair> violations)
        {
            if (violations == null)
            {
                throw new ArgumentNullException(nameof(violations));
            }

            // This is a deferred ordering that is enumerated twice: once for the worst level and
            // once for the lines.
            var sorted = violations
                .OrderByDescending(v => v.Level);

            // For an empty collection FirstOrDefault returns a default pair, so WorstLevel is the
            // enum's default value.
            WorstLevel = sorted
                .FirstOrDefault()
                .Level;

            Lines = sorted
                .Select(v => new ViolationPair { Level = v.Level, Description = v.Description })
                .ToArray();
        }

        public ViolationLevel WorstLevel { get; }

        public ViolationPair[] Lines { get; }

        public bool IsViolation => WorstLevel != ViolationLevel.NoReport;

        /// <summary>
        /// The operands are reversed, so an ascending sort puts the higher level first.
        /// </summary>
        public int CompareTo(ViolationSummaryViewModel other) => other.WorstLevel.CompareTo(WorstLevel);

        public override string ToString()
        {
            return WorstLevel == ViolationLevel.NoReport
                ? string.Empty
                : WorstLevel.ToDescription();
        }
    }
}
