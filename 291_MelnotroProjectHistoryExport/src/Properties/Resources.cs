/*
 * Holds the report's fixed texts as read-only properties, each returning the same literal on every
 * read. A text with {n} marks is a format string that its caller fills in. When one is given to
 * MultiText.Format, each {n} takes the parts of the n-th argument, so the call needs at least one
 * argument more than the highest n.
 */
namespace Melnotro.ProjectHistory.Export.Properties
{
    /// <summary>
    /// The report's texts (its resources are not in the first commit; plain texts written from
    /// their names and the arguments their callers format into them).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Its {0} takes one value; with 3 it reads "Affected files (3)".
        /// </summary>
        internal static string AffectedFiles => "Affected files ({0})";
        internal static string BOM => "BOM";
        internal static string BoardSizeDiff => "Board size {0}";
        internal static string ColumnTitle_Changes => "Changes";
        internal static string ColumntTitle_Event => "Event";
        internal static string ComponentDiffs => "Components ({0})";
        internal static string DetailedComparisonLinks_Commit => "Compare with the previous commit: ";
        internal static string DetailedComparisonLinks_Release => "Compare with the previous release: ";
        internal static string Gerber => "Gerber";
        /// <summary>
        /// The first argument goes before "to" and the second after it: "A" and "B" give "History
        /// from A to B".
        /// </summary>
        internal static string HistoryRange => "History from {0} to {1}";
        internal static string HistoryRange_LatestCommits => "Commits after {0} up to {1}";
        internal static string Latest => "Latest";
        internal static string NetDiffs => "Nets ({0})";
        internal static string NoChangesFound => "No changes found.";
        internal static string Now => "Now";
        internal static string PCB => "PCB";
        internal static string PCBstructureDiffs => "PCB structure ({0})";
        internal static string PageNumbers => "Page {0} of {1}";
        internal static string ProjectCreated => "Project created";
        /// <summary>
        /// Has three marks, so MultiText.Format needs at least three arguments here; fewer would
        /// fail on the index.
        /// </summary>
        internal static string ProjectEventTitle => "{0} by {1}, {2}";
        internal static string ProjectHistoryEventCount => "History ({0} events)";
        internal static string ProjectReleaseTitle => "Release {0}, {1}";
        internal static string ReleasedItems => "Released items ({0})";
        internal static string SCH => "SCH";
        /// <summary>
        /// The '|' splits the text into a description and a pattern; ".pdf" for both arguments
        /// gives "PDF files (*.pdf)|*.pdf".
        /// </summary>
        internal static string SelectTargetFilename_Filter => "PDF files (*{0})|*{1}";
        internal static string SelectTargetFilename_Title => "Select the report's file";
        internal static string TargetedVersion => "{0} ({1})";
        /// <summary>
        /// Spaces on both sides, so texts joined with it need no extra spacing: "A | B".
        /// </summary>
        internal static string TextDelimiter => " | ";
        internal static string ThisFeatureIsNotAvailableByTheWorkspace => "This feature is not available on the connected workspace.";
        internal static string VariantDiffs => "Variants ({0})";
    }
}
