
/*
 * Builds named general reports and exposes itself through a report factory adapter.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class ReportFactory : AbstractObject
{
    public ReportFactory(Connective aDocument) : base(aDocument)
    {
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new ReportFactoryAdapter(this);
    }

    /// <summary>
    /// Creates a new report on every call with an empty second argument. Nothing is cached or kept
    /// by the factory.
    /// </summary>
    public GeneralReport BuildGeneralReport(string argReportName)
    {
        var generalReport = new GeneralReport(argReportName, string.Empty);
        return generalReport;
    }
}
