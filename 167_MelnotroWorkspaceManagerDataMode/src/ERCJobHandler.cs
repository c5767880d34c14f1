/*
 * Labels an electrical rules check job in the TOC as covering all documents or only the selected
 * one. The choice is made from the output configuration's document path after the base TOC is
 * built.
 */
using System;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ERCJobHandler : JobHandler
    {
        public ERCJobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }

        public override void ProduceTOC()
        {
            base.ProduceTOC();

            // Matching ignores case. "Board.PrjPcb", "[Project]" or an empty path gives All
            // Documents, while "Sheet1.SchDoc" gives Selected Document.
            if (string.IsNullOrEmpty(OutputConfiguration.DocumentPath)
                || OutputConfiguration.DocumentPath.Contains("prjpcb", StringComparison.OrdinalIgnoreCase)
                || OutputConfiguration.DocumentPath.Contains("[Project]", StringComparison.OrdinalIgnoreCase))
            {
                fJobNode.AddAttribute(CAttributeAllDocs);
            }
            else
            {
                fJobNode.AddAttribute(CAttributeSelected);
            }
        }

    }
}
