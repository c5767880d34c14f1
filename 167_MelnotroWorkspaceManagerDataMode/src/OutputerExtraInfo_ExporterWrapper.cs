/*
 * Adapts a PredefinedOutput to the exporter-info interface, reading its first document kind,
 * exporter format, set name and exporter scope on each call rather than copying them.
 */
using RT_Workspace;
using RT_Outputs;

namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputerExtraInfo_ExporterWrapper : IOutputerExtraInfo_ExporterWrapper
    {
        private PredefinedOutput fPredefinedOutput;

        public OutputerExtraInfo_ExporterWrapper(PredefinedOutput aPredefinedOutput)
        {
            fPredefinedOutput = aPredefinedOutput;
        }

        public string GetDocumentKind()
        {
            // Reads the predefined output on each call, so a null one passed to the constructor
            // throws only when a getter is called.
            return fPredefinedOutput.FirstDocumentKind();
        }

        public string GetFormat()
        {
            return fPredefinedOutput.ExporterFormat;
        }

        public string GetName()
        {
            return fPredefinedOutput.SetName;
        }

        public string GetScope()
        {
            return fPredefinedOutput.ExporterScope;
        }

    }
}
