namespace LibraryMigrator.Engine.Report
{
    /// <summary>
    /// Whether a migration report entry is a general step or a detail of one.
    /// </summary>
    public enum ReportMessageType
    {
        rmkGeneral,
        rmkDetails
    }
}
