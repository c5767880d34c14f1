/*
 * Adapts a ReportFactory to RT_Workspace.IReportFactory, converting each built report to the
 * IGeneralReport interface.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReportFactoryAdapter : BaseAdapter, RT_Workspace.IReportFactory
    {
        public ReportFactoryAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private ReportFactory AdaptedObject => GetAdaptedObject<ReportFactory>();


        #region RT_Workspace.IReportFactory Members

        public RT_Workspace.IGeneralReport BuildGeneralReport(string argReportName)
        {
            // The boolean result of ObjectSupports is not used; the method returns whatever that
            // call writes to the out parameter.
            BasicUtils.ObjectSupports(AdaptedObject.BuildGeneralReport(argReportName), out RT_Workspace.IGeneralReport report);
            return report;
        }

        public void DestroyReport(IBaseReport argReport)
        {
        }

        #endregion
    }
}
