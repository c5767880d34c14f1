/*
 * Holds constant names for report-level fields such as totals, report dates and times, project and
 * data-source paths, and version-control revisions, so every user spells each name the same way.
 */
namespace Melnotro.BOM.Export
{
    public static class FieldName
    {
        public const string Currency = "Currency";
        public const string ProductionQuantity = "ProductionQuantity";
        public const string ProjectFileName = "ProjectFileName";
        public const string ProjectFullPath = "ProjectFullPath";
        public const string VariantName = "VariantName";
        public const string DataSourceFileName = "DataSourceFileName";
        public const string DataSourceFullPath = "DataSourceFullPath";
        public const string Title = "Title";
        public const string TotalQuantity = "TotalQuantity";
        public const string ReportTime = "ReportTime";
        public const string ReportDate = "ReportDate";
        public const string ReportDateTime = "ReportDateTime";
        public const string OutputName = "OutputName";
        public const string OutputType = "OutputType";
        public const string GeneratorName = "GeneratorName";
        public const string GeneratorDescription = "GeneratorDescription";
        /// <summary>
        /// The member names use Pcb, but the string values use upper-case PCB. Anything matching on
        /// field names must use the string value, not the member name.
        /// </summary>
        public const string PcbDataSourceFileName = "PCBDataSourceFileName";
        public const string PcbDataSourceFullPath = "PCBDataSourceFullPath";
        public const string TotalActualPrice = "TotalActualPrice";
        public const string TotalTargetPrice = "TotalTargetPrice";
        /// <summary>
        /// The two version-control values contain underscores and differ from their member names;
        /// for example, VcsRevNumber holds "VersionControl_RevNumber".
        /// </summary>
        public const string VcsRevNumber = "VersionControl_RevNumber";
        public const string VcsProjectRevNumber = "VersionControl_ProjFolderRevNumber";
        public const string PcbConfigurationName = "PCBConfigurationName";
        public const string CompareRevision = "CompareRevision";
    }
}
