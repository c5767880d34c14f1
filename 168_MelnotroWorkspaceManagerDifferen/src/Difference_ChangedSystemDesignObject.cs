/*
 * Specialises the changed-object difference for system design objects, keeping its constructor and
 * decision mapping but replacing how the ECO is created.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences
{
    class Difference_ChangedSystemDesignObject : ChangedObjectDifference
    {
        public Difference_ChangedSystemDesignObject(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
            : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
        {}

        /// <summary>
        /// Unlike the base CreateECO, this never redirects to an annotation document. It also reads
        /// the modification kind through the virtual GetState_ModificationKind, so a subclass
        /// override applies. eNoAction creates nothing.
        /// </summary>
        public override void CreateECO(IChangeManager aChangeManager)
        {
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    aChangeManager.CreateECO_ChangeObject(
                        Document1, GetState_ModificationKind(), ObjectInDocument1, ObjectInDocument2);
                    break;

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    aChangeManager.CreateECO_ChangeObject(
                        Document2, GetState_ModificationKind(), ObjectInDocument2, ObjectInDocument1);
                    break;
            }
        }
    }
}
