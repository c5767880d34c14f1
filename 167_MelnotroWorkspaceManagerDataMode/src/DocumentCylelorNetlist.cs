/*
 * Represents a netlist source document of this kind in the project. The path constructor sets its
 * workspace object kind, Replicate makes a fresh copy from project and path only, and Compile
 * reads the file through ReaderCylelorNetlist.
 */
using System;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentCylelorNetlist : SourceDocument
    {
        public DocumentCylelorNetlist(Connective aOwnerProject, String aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentCylelorNetlist;
        }

        public DocumentCylelorNetlist(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        { }

        #region Overridden methods

        public override SourceDocument Replicate()
        {
            return new DocumentCylelorNetlist(Project, FullPath);
        }

        public override void Compile()
        {
            ReaderCylelorNetlist reader = new ReaderCylelorNetlist(this);
            reader.Run();
            // Owner nets are assigned only after the reader has run, because the reader produces
            // the net items this step works on.
            SetOwnerNetsForNetItems_Hierarchical();
        }
        #endregion Overridden methods
    }
}
