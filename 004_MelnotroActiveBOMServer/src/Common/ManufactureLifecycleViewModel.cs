/*
 * Maps a BOM solution's lifecycle state to an attention level with display text and a comment, and
 * wraps the result as a sortable display value. Manual solutions are checked first, then solutions
 * with no lifecycle text, and only after that does the lifecycle status id decide the level. For
 * builds the value from the caller's text plus the computed level and comment, and instances order
 * by their value text.
 */
using System;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Properties;
using Melnotro.BOM.Catalog;
using Melnotro.SupplyChain.Views;

namespace Melnotro.ActiveBOM.Server.Common
{
    internal class ManufactureLifecycleViewModel : AttentionedValue, IComparable<ManufactureLifecycleViewModel>, IComparable
    {
        public BomLifecycleStatusId SolutionLifecycleStatusId { get; }

        private ManufactureLifecycleViewModel(BomLifecycleStatusId solutionLifecycleStatusId, string valueText, AttentionLevel attentionLevel, string comment = null) : base(valueText, attentionLevel, comment)
        {
            SolutionLifecycleStatusId = solutionLifecycleStatusId;
        }

        public static AttentionedValue For(IActiveBomSolution solution, string text)
        {
            // The status text computed here is discarded, because the caller's text is what gets
            // shown alongside the computed comment.
            var status = GetStatusAttention(solution, out string statusText, out string comment);
            return new ManufactureLifecycleViewModel(solution.LifecycleStatusId, text, status, comment);
        }

        public static AttentionLevel GetStatusAttention(IActiveBomSolution solution, out string statusText, out string statusComment)
        {
            if (solution.IsManualSolution())
            {
                statusText = Resources.ManualSolution;
                statusComment = Resources.ManualSolution;
                return AttentionLevel.Information;
            }
            if (string.IsNullOrWhiteSpace(solution.LifecycleStatus))
            {
                statusText = Resources.NoSolutionInfo;
                statusComment = "Solution is not recognized";
                return AttentionLevel.Information;
            }
            statusText = solution.LifecycleStatus;
            statusComment = solution.LifecycleStatus;

            // Both out values already hold the lifecycle text at this point, so each case only
            // picks the level; the exception is Nrd, which swaps the text for a resource string
            // but keeps the comment.
            switch (solution.LifecycleStatusId)
            {
                case BomLifecycleStatusId.CriticalEol:
                case BomLifecycleStatusId.ObsoleteOrDead:
                    return AttentionLevel.Error;

                case BomLifecycleStatusId.Unknown:
                    return AttentionLevel.Information;

                case BomLifecycleStatusId.Active:
                case BomLifecycleStatusId.NotRecommdendedForNewDesign:
                    return AttentionLevel.Warning;

                case BomLifecycleStatusId.Nrd:
                    statusText = Resources.NRFND;
                    return AttentionLevel.NRFND;

                // Any id not listed falls back to Information.
                default:
                    return AttentionLevel.Information;
            }
        }

        /// <summary>
        /// Returns true if comment exists.
        /// </summary>
        public static bool GetStatusComment(IActiveBomSolution solution, out string statusText, out string statusComment)
        {
            // These are the same checks and texts as GetStatusAttention but without the level; it
            // returns true only for the manual and unrecognized cases.
            if (solution.IsManualSolution())
            {
                statusText = Resources.ManualSolution;
                statusComment = Resources.ManualSolution;
                return true;
            }
            if (string.IsNullOrWhiteSpace(solution.LifecycleStatus))
            {
                statusText = Resources.NoSolutionInfo;
                statusComment = "Solution is not recognized";
                return true;
            }
            statusText = solution.LifecycleStatus;
            statusComment = solution.LifecycleStatus;
            return false;
        }

        public int CompareTo(ManufactureLifecycleViewModel other)
        {
            // A null comparand sorts before any instance.
            if (ReferenceEquals(other, null))
                return 1;
            // The comparison is ordinal, so it is case-sensitive and culture-independent: "Active"
            // sorts before "active".
            return string.Compare(ValueText, other.ValueText, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            // Any object of another type becomes null through the cast and so also yields 1.
            return CompareTo(obj as ManufactureLifecycleViewModel);
        }
    }
}
