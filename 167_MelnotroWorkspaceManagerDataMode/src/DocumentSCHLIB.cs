/*
 * Represents a schematic library document. Compile reads it with ReaderSCHLIB before the base
 * compile. Replicate copies the document ID and the closed-validity flag that the path constructor
 * does not set. Export_ToTreeView adds a node holding this document, followed by its parameters.
 */
using System;

using Melnotro.Dxp.Interfaces;
using Rt_Schematic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentSCHLIB : DocumentBaseSCH
    {
        public DocumentSCHLIB(Connective aOwnerProject, String aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB;
        }

        public DocumentSCHLIB(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        { }

        public override SourceDocument Replicate()
        {
            DocumentSCHLIB doc = new DocumentSCHLIB(Project, FullPath);
            doc.TrySetDocumentID(DocumentID);
            doc.fValidEvenWhenClosed = fValidEvenWhenClosed;
            return doc;
        }

        #region SourceDocument Overrides

        public override void Compile()
        {
            ReaderSCHLIB reader = new ReaderSCHLIB(this);
            reader.Run();
            // ReaderSCHLIB runs first, so base.Compile works on what the reader has read.
            base.Compile();
        }


        #endregion

        #region IHarnessMemberAdapter Members
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            // The node's data is this document, and its text and image come from the document's
            // descriptor and image index.
            ITreeNode newNode = BasicUtils.AddTreeNode(treeView, treeNode, GetState_TreeDescriptorString(), this.ImageIndex(), this);

            // Parameters are added under the new node, not under treeNode.
            Export_ToTreeViewParameters(treeView, newNode);

            return newNode;
        }
        #endregion
    }
}
