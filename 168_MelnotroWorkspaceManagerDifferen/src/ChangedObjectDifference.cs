/*
 * Holds a difference where the same object exists in both documents but differs, and turns the
 * user's decision into a change of one side to match the other. The constructor lists both objects
 * as related, so they appear as child nodes in the tree view. SynchronizeAction maps the decision
 * to "change object in document 1" or "change object in document 2", and both CreateECO and the
 * base class's ECO_Action rely on that mapping. For designator changes, CreateECO may send the
 * change to another document chosen by DifferenceManagerUtils.GetDesignatorDocument.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;
using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Differences
{
    class ChangedObjectDifference : Difference
    {
        /// <summary>
        /// The base constructor may replace either object with a clone, so RelatedObjects receives
        /// whatever ObjectInDocument1/2 hold after construction. A null side is skipped, so the
        /// list holds zero, one or two entries.
        /// </summary>
        public ChangedObjectDifference(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
            : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
        {
            if (ObjectInDocument1 != null) RelatedObjects.Add(ObjectInDocument1);
            if (ObjectInDocument2 != null) RelatedObjects.Add(ObjectInDocument2);
        }

        public override void CreateECO(IChangeManager aChangeManager)
        {
            var document1 = Document1;
            var document2 = Document2;

            // The redirect applies only to designator modifications, and only when both documents
            // are present, because GetDesignatorDocument dereferences both arguments.
            if (RT_Workspace.Consts.DifferenceToModificationMap[DifferenceKind] == TModificationKind.eModification_ChangeComponentDesignator &&
                document1 != null && document2 != null)
            {
                if (SynchronizeAction() == DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1)
                {
                    // The document being changed comes first. The helper returns it unchanged
                    // unless the annotation document should receive the designator change.
                    document1 = DifferenceManagerUtils.GetDesignatorDocument(document1, document2);
                }
                else if (SynchronizeAction() == DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2)
                {
                    document2 = DifferenceManagerUtils.GetDesignatorDocument(document2, document1);
                }
            }

            // Any decision other than updating document 1 or 2 gives eNoAction, so no ECO is
            // created.
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    aChangeManager.CreateECO_ChangeObject(
                        document1, RT_Workspace.Consts.DifferenceToModificationMap[DifferenceKind], ObjectInDocument1, ObjectInDocument2);
                    break;

                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    aChangeManager.CreateECO_ChangeObject(
                        document2, RT_Workspace.Consts.DifferenceToModificationMap[DifferenceKind], ObjectInDocument2, ObjectInDocument1);
                    break;
            }
        }

        public override string GetState_DifferenceDetails()
        {
            // Produces text such as "[R1] in A <=> [R2] in B". Each bracketed part is the object's
            // short descriptor and each name is the object's owner document name.
            var objInDoc1Name = $"{ObjectInDocument1.DM_OwnerDocumentName()}";
            var objInDoc2Name = $"{ObjectInDocument2.DM_OwnerDocumentName()}";

            return $"{ObjectDescriptor1()} in {objInDoc1Name} <=> {ObjectDescriptor2()} in {objInDoc2Name}";
        }

        /// <summary>
        /// eUpdateDocument1 becomes eChangeObjectInDocument1 and eUpdateDocument2 becomes
        /// eChangeObjectInDocument2. eUpdateNone, or any other value, becomes eNoAction, so verb,
        /// direction and affected-document strings come out as "No Action" or empty.
        /// </summary>
        public override DifferenceManagerTypes.SynchronizeAction SynchronizeAction()
        {
            switch (SynchronizeDecision)
            {
                case TSynchronizeDecision.eUpdateDocument1:
                    return DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1;

                case TSynchronizeDecision.eUpdateDocument2:
                    return DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2;

                default:
                    return DifferenceManagerTypes.SynchronizeAction.eNoAction;
            }
        }
    }
}
