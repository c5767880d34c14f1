namespace Melnotro.ProjectHistory.Export
{
    /// <summary>
    /// Specifies options for adding a table row
    /// to the report regarding the position in the report.
    /// </summary>
    public enum AddToReportOption
    {
        /// <summary>
        /// The row must appear under a page header.
        /// </summary>
        PageHeaderRequired,

        /// <summary>
        /// The row is added without a page header.
        /// </summary>
        SkipPageHeader,

        /// <summary>
        /// Adding the row is optional.
        /// </summary>
        CanSkip,
    }
}
