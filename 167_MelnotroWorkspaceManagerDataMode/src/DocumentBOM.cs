/*
 * Represents a bill-of-materials source document that has no compile work and whose elaboration
 * fills in component parameters. Elaborate refuses to run without an owning project and posts an
 * error message instead. Otherwise it runs the base elaboration first, then copies each
 * component's first part parameters onto the component, so the components must already exist when
 * the copy runs. Replicate builds a fresh instance for the same project and path.
 */
using System;
using RT_Workspace;
using GroupId = System.Int32;

namespace Melnotro.WorkspaceManager.DataModel
{
    using INIFileParser;
    using WorkspaceModel;
    using RT_Lib;
    using RT_ClientServerInterface;
    using Melnotro.Edp.Classes;

    internal class DocumentBOM : SourceDocument
    {
        public DocumentBOM(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentBOM;
            // Only the path constructor clears this flag; the copy constructor below sets neither
            // the flag nor ObjectKind itself.
            fRequireChecks = false;
        }

        public DocumentBOM(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {

        }

        #region Overriden methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override SourceDocument Replicate()
        {
            // Uses the path constructor, so the copy gets the BOM kind and the cleared flag but no
            // other state from this instance.
            return new DocumentBOM(this.Project, FullPath);
        }

        public override void Compile()
        {
        }
        public override void Elaborate(RT_Workspace.TCompileMode aCompileMode = TCompileMode.eCompile_All)
        {
            if (this.Project == null)
            {
                EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().AddMessage("Error", "Compilation without active project!", "BOM Document", string.Empty, string.Empty, string.Empty, 0, false, string.Empty, string.Empty);
                return;
            }

            // The requested aCompileMode is not forwarded; the base always elaborates with
            // eCompile_All.
            base.Elaborate(TCompileMode.eCompile_All);

            // Complete the component parameters with the parameters of its first part.
            BuildComponentParameters();
        }

        private void BuildComponentParameters()
        {
            // The count is read once, before the loop starts.
            for (int i = 0, count = this.Components.Count; i < count; i++)
            {
                Part tempPart = null;
                // A direct cast, so any component that is not a FullComponent throws
                // InvalidCastException.
                FullComponent fullComp = (FullComponent)this.Components[i];
                if (fullComp.SubParts.Count > 0)
                {
                    // Only the first sub part is used; for a component with parts A and B, only
                    // A's parameters are imported.
                    tempPart = (Part)fullComp.SubParts[0];
                }

                // Components with no sub parts keep their parameters unchanged.
                if (tempPart != null)
                {
                    fullComp.Parameters.ImportContentsFromAnotherList(tempPart.Parameters);
                }
            }
        }

        #endregion
    }
}
