/*
 * Models a BOM document marked as virtual. The path constructor sets its kind to
 * eIdDocumentVirtualBOM. Its image index is looked up for the BOM document kind with the flag set
 * to true.
 */
using Melnotro.WorkspaceManager.Core;
using NativeServices;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    class DocumentVirtualBOM : DocumentBOM
    {

        public DocumentVirtualBOM(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = TWorkspaceObjectId.eIdDocumentVirtualBOM;
        }

        /// <summary>
        /// Does not set ObjectKind itself.
        /// </summary>
        public DocumentVirtualBOM(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        public override int ImageIndex()
        {
            return DMObjectHelper.GetImageIndexFromDocumentKind("BOM", true);
        }
    }
}
