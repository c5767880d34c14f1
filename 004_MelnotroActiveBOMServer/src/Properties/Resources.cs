// The assembly's texts: its Resources.resx is not in the tree, so these are plain working texts
// made from their names and uses.
namespace Melnotro.ActiveBOM.Server.Properties
{
    /// <summary>
    /// Fixed English display texts for the server's dialog choices, column tooltips, provider and
    /// part source names, and placeholders for empty values.
    /// </summary>
    internal static class Resources
    {
        internal static string ApplyKindAddReplacedAsAlternates => "Add replaced as alternates";
        internal static string ApplyKindReplaceItem => "Replace item";
        /// <summary>
        /// The {0} placeholder is a composite format item, so formatting this text needs one
        /// argument.
        /// </summary>
        internal static string ColumnTooltipRetrieveDataFromProviderFormat => "Data retrieved from {0}";
        internal static string ComparisonParameterNullValueDisplayString => "<empty>";
        internal static string CustomPartProvider => "Custom part provider";
        internal static string PartsProviderDisplayName => "Parts";
        internal static string LoadingDataText => "Loading data...";
        /// <summary>
        /// Shares its text with ManualSolutionPartsSourceDisplayName but is a separate entry, so
        /// either can change without the other.
        /// </summary>
        internal static string ManualSolution => "Manual solution";
        internal static string ManualSolutionPartsSourceDisplayName => "Manual solution";
        internal static string NRFND => "Not recommended for new designs";
        internal static string NoComponentName => "<no name>";
        internal static string NoSolutionInfo => "No solution info";
        internal static string PartCatalogPartsProviderDisplayName => "Part catalog";
        internal static string ProjectPartProvidersPreferences => "Project Part Providers Preferences";
        internal static string RowWasRemoved => "Row was removed";
        /// <summary>
        /// Has three format items, {0} to {2}; String.Format with fewer arguments throws a
        /// FormatException.
        /// </summary>
        internal static string ThisRowWasRemovedTooltip => "The row {0} ({1}, {2}) was removed from the BOM";
        internal static string UnknownPartSourceDisplayName => "Unknown";
    }
}
