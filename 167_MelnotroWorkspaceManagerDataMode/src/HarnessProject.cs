using WS_BasicDeclarations;
using WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Board project shown with the harness kind; all board behaviour is inherited unchanged.
    /// </summary>
    internal class HarnessProject : BoardProject
    {
        //! constructor - polymorphic
        public HarnessProject()
        {
            // required for preview as a document
            ObjectKind = TWorkspaceObjectId.eIdProjectHarness;
        }
    }
}
