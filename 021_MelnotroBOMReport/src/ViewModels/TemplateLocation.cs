namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// Where a report template comes from, in the order the template list shows them.
    /// </summary>
    public enum TemplateLocation
    {
        None,
        Local,
        VaultLatest,
        VaultRevision
    }
}
