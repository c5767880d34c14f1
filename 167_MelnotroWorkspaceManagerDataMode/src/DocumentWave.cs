/*
 * Models a generic document of kind eIdDocumentWave. Replicate returns a new wave document built
 * from the same project and full path through the path constructor.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    class DocumentWave : DocumentGeneric
    {
        public DocumentWave(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = TWorkspaceObjectId.eIdDocumentWave;
        }

        public DocumentWave(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        public override SourceDocument Replicate()
        {
            return new DocumentWave(Project, FullPath);
        }
    }
}
