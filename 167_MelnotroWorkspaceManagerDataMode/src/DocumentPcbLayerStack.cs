/*
 * Represents a layer stack document tied to a PCB. It opens the layer stack manager's context
 * menu. Compile links it to its parent PCB or PCBLIB by asking the layer stack server for the
 * parent document and looking that document up in the project. ParentDocuments holds at most that
 * one document.
 */
using System;


using Rt_LayerStackManager;
using RT_Workspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentPcbLayerStack : DocumentGeneric
    {
        public DocumentPcbLayerStack(Connective aOwnerProject, string aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            ObjectKind = TWorkspaceObjectId.eIdDocumentPcbLayerStack;
        }

        public DocumentPcbLayerStack(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        { }

        #region IHarnessMemberAdapter Members

        public override String ContextMenuName()
        {
            return "MNLSMWorkspaceManagerMenu_LsmPcbDocument";
        }

        #endregion

        /// <summary>
        /// Creates internal hierarchy between SourcePcbLayerStack and SourcePcbDocument
        /// </summary>
        public override void Compile()
        {
            AddParentPcbDocument();
        }

        /// <summary>
        /// Returns true only when a parent was added. ParentDocuments is cleared first, so any
        /// failed step leaves the document with no parent instead of a stale one.
        /// </summary>
        private bool AddParentPcbDocument()
        {
            ParentDocuments.Clear();
            // The parent is looked up in the owning project, so a document whose owner is not a
            // Project gets no parent.
            if (!(fProject is Project))
                return false;
            Rt_LayerStackManager.Interfaces.ILayerStackServerDocumentHelper helper = DXP.GlobalVars.Client.GetDocumentByPath(this.FileName) as Rt_LayerStackManager.Interfaces.ILayerStackServerDocumentHelper;
            if (helper == null)
                return false;
            RT_ClientServerInterface.IServerDocument parentDoc = helper.GetParentPcbDocument();
            if (parentDoc == null)
                return false;
            // Only the file name part of the parent's path is used, so the project document is
            // matched by name and not by folder.
            SourceDocument sourceDoc =(fProject as Project).GetDocumentFromName(System.IO.Path.GetFileName(parentDoc.GetFileName()));
            // Only documents of kind PCB or PCBLIB, compared without regard to case, are accepted
            // as a parent.
            if (sourceDoc == null || (!DXP.StringUtils.SameText(sourceDoc.DocumentKind(), "PCB") && !DXP.StringUtils.SameText(sourceDoc.DocumentKind(), "PCBLIB")))
                return false;
            ParentDocuments.Add(sourceDoc);
            return true;
        }
    }
}
