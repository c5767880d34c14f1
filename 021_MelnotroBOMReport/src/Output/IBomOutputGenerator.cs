using Melnotro.BOM.Output.Config;

namespace Melnotro.BOM.Output
{
    /// <summary>
    /// A BOM output generator as the report view uses it.
    /// </summary>
    public interface IBomOutputGenerator : IBaseOutputGenerator
    {
        IBomOutputConfiguration Configuration { get; }
        string ReportTitle { get; }
        string InternalErrorMessage { get; set; }

        bool ShowConfigurationDialog(out bool isNeedUpdateActiveBomView, out string bomDocumentFileName);
        void ImportConfigurationFromBomDocument();
    }
}
