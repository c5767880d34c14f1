/*
 * Represents schematic constraint data and adds nothing to SourceDocument except its constructors.
 * Only the path constructor sets the workspace object kind here.
 */
using System;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentSchConstraintData : SourceDocument
    {
        #region constructor

        public DocumentSchConstraintData(Connective aOwnerProject, String aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdSchConstraintsData;
        }

        public DocumentSchConstraintData(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        { }

        #endregion constructor

    }
}
