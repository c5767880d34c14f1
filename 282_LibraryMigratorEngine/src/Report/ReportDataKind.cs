namespace LibraryMigrator.Engine.Report
{
    /// <summary>
    /// The severity of a migration report entry.
    /// </summary>
    public enum ReportDataKind
    {
        rdkNormal,
        rdkWarning,
        rdkError
    }
}
