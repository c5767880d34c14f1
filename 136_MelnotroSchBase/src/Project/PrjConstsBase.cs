/*
 * Project option key strings, each identical to its constant name: report and sort options,
 * package and subpart options, physical naming format, and global index sorting.
 */
namespace Melnotro.Sch.Base.Project
{
    public static class PrjConstsBase
    {
        public const string ReportSuppressedErrorsInMessages = "ReportSuppressedErrorsInMessages";
        public const string SortOrder = "SortOrder";
        public const string SortLocation = "SortLocation";
        public const string PackageCompletion = "PackageCompletion";
        public const string ReplaceSubparts = "ReplaceSubparts";

        public const string PhysicalNamingFormat = "PhysicalNamingFormat";

        /// <summary>
        /// Global-index counterparts of SortOrder and SortLocation, kept as separate keys.
        /// </summary>
        public const string GlobalIndexSortOrder = "GlobalIndexSortOrder";
        public const string GlobalIndexSortLocation = "GlobalIndexSortLocation";

    }
}
