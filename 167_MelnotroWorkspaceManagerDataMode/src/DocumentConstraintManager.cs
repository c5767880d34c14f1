/*
 * Represents a constraint-manager document whose compile step records the PCB or PCB library
 * document it belongs to as its single parent. AddParentPcbDocument clears the parent list and
 * then makes a chain of lookups. It gets the client's server document by file name, asks it for
 * its parent PCB, and finds the project document with that file name. Any failed step ends with an
 * empty parent list.
 */
using Melnotro.WorkspaceManager.DataModel;
using Rt_ConstraintsManager.Interfaces;
using RT_ClientServerInterface;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentConstraintManager : DocumentGeneric
    {
        /// <summary>
        /// The kind defaults to the constraint-manager id, but callers may pass another one.
        /// </summary>
        public DocumentConstraintManager(Connective aOwnerProject, string aFullPath, RT_Workspace.TWorkspaceObjectId kind = RT_Workspace.TWorkspaceObjectId.eIdDocumentConstraintManager) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = kind;
        }

        public DocumentConstraintManager(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {

        }
        public override void Compile()
        {
            // The success flag is ignored; failure just leaves ParentDocuments empty.
            AddParentPcbDocument();
        }
        public override IServerDocument ServerDocument()
        {
            return GetServerDocumentFromClient();
        }
        private bool AddParentPcbDocument()
        {
            // Cleared first so that a parent from an earlier compile does not survive a failed
            // lookup.
            this.ParentDocuments.Clear();
            if (!(this.fProject is Project))
            {
                return false;
            }
            var serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(FileName) as IConstraintsManagerServerDocumentHelper;
            if (serverDocument == null)
            {
                return false;
            }
            var parentDocument = serverDocument.GetParentPcbDocument();
            if (parentDocument == null)
            {
                return false;
            }
            // Matches by file name only, so "boards/main.PcbDoc" is looked up as "main.PcbDoc".
            var checkedDocument = ((Project)this.fProject).GetDocumentFromName(Path.GetFileName(parentDocument.GetFileName()));
            // Only documents of kind PCB or PCBLIB are accepted as the parent.
            if (checkedDocument == null || !(DXP.StringUtils.SameText(checkedDocument.DocumentKind(), "PCB") || DXP.StringUtils.SameText(checkedDocument.DocumentKind(), "PCBLIB")))
            {
                return false;
            }
            this.ParentDocuments.Add(checkedDocument);
            return true;
        }
    }
}
