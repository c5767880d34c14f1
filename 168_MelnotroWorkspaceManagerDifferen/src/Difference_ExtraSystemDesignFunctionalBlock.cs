/*
 * Turns an extra functional-block member difference into an ECO on the given change manager. The
 * synchronize action reported by the base chooses between adding and removing. Which object slot
 * is null tells which document lacks the block: the add targets that document, and the remove
 * targets the other. Any other action creates no ECO.
 */
using RT_Workspace;
using Rt_TreeListAdapter;
using static Melnotro.WorkspaceManager.Differences.DifferenceManagerTypes;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences
{
    internal class Difference_ExtraSystemDesignFunctionalBlock : ExtraMemberDifference
    {
        public Difference_ExtraSystemDesignFunctionalBlock(IDocument aOwnerDocument1, TDifferenceKind aDifferenceKind, IDocument aDocument11, IDocument aDocument21, IDMObject aObjectInDocument11, IDMObject aObjectInDocument21, IDMObject aParentOfObject11, IDMObject aParentOfObject21) : base(aOwnerDocument1, aDifferenceKind, aDocument11, aDocument21, aObjectInDocument11, aObjectInDocument21, aParentOfObject11, aParentOfObject21)
        {
        }

        public override void CreateECO(IChangeManager aChangeManager)
        {
            // SynchronizeAction is read once per call, so the choice follows the difference's
            // state at the moment CreateECO runs.
            switch (SynchronizeAction())
            {
                // Actions other than add or remove fall through here and leave the change manager
                // untouched.
                default:
                    {
                        break;
                    }
                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    {
                        // A null side-1 object means only document 2 holds the block, so Document1
                        // receives side 2's object; otherwise Document2 receives side 1's.
                        if (ObjectInDocument1 is null)
                        {
                            // Arguments run target document, present object, its parent, then the
                            // parent on the receiving side.
                            aChangeManager.CreateECO_AddMember_2(Document1, ObjectInDocument2, ParentOfObject2, ParentOfObject1, TModificationKind.eModification_AddFunctionalBlock);
                        }
                        else
                        {
                            aChangeManager.CreateECO_AddMember_2(Document2, ObjectInDocument1, ParentOfObject1, ParentOfObject2, TModificationKind.eModification_AddFunctionalBlock);
                        }

                        break;
                    }
                // Removal deletes the block from the document that has it, passing only that
                // side's parent; no parent from the other side is needed.
                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    {
                        if (ObjectInDocument1 is null)
                        {
                            aChangeManager.CreateECO_RemoveMember_2(Document2, ObjectInDocument2, ParentOfObject2, TModificationKind.eModification_RemoveFunctionalBlock);
                        }
                        else
                        {
                            aChangeManager.CreateECO_RemoveMember_2(Document1, ObjectInDocument1, ParentOfObject1, TModificationKind.eModification_RemoveFunctionalBlock);
                        }

                        break;
                    }
            }
        }
    }
}
