/*
 * Builds an ECO for a system-design module connector that exists under a parent in only one of two
 * documents. SynchronizeAction picks an add or a remove modification. The null object slot decides
 * the document: an add goes to the side missing the connector, and a remove goes to the side that
 * still has it. Any other action produces nothing, so calling this for an unrelated difference is
 * harmless.
 */
using RT_Workspace;
using Rt_TreeListAdapter;
using static Melnotro.WorkspaceManager.Differences.DifferenceManagerTypes;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences
{
    internal class Difference_ExtraSystemDesignModuleConnector : ExtraMemberDifference
    {
        public Difference_ExtraSystemDesignModuleConnector(IDocument aOwnerDocument1, TDifferenceKind aDifferenceKind, IDocument aDocument11, IDocument aDocument21, IDMObject aObjectInDocument11, IDMObject aObjectInDocument21, IDMObject aParentOfObject11, IDMObject aParentOfObject21) : base(aOwnerDocument1, aDifferenceKind, aDocument11, aDocument21, aObjectInDocument11, aObjectInDocument21, aParentOfObject11, aParentOfObject21)
        {
        }

        public override void CreateECO(IChangeManager aChangeManager)
        {
            // The action is evaluated once and dispatched; the branch order inside the switch has
            // no effect.
            switch (SynchronizeAction())
            {
                // Any action besides add or remove member leaves the change manager untouched.
                default:
                    {
                        break;
                    }
                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    {
                        // Side 1 lacks the connector when its object is null, so the add targets
                        // Document1 and copies side 2's connector there.
                        if (ObjectInDocument1 is null)
                        {
                            // Side 2's parent is passed before side 1's parent, that is, the
                            // present side's parent first and the receiving side's parent second.
                            aChangeManager.CreateECO_AddMember_2(Document1, ObjectInDocument2, ParentOfObject2, ParentOfObject1, TModificationKind.eModification_AddSystemDesignModuleConnector);
                        }
                        else
                        {
                            // The mirrored case: side 2 lacks the connector, so it is added to
                            // Document2 from side 1, again with the present parent first.
                            aChangeManager.CreateECO_AddMember_2(Document2, ObjectInDocument1, ParentOfObject1, ParentOfObject2, TModificationKind.eModification_AddSystemDesignModuleConnector);
                        }

                        break;
                    }

                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    {
                        // For removal the null side is the one already without the connector, so
                        // deletion happens in the other document.
                        if (ObjectInDocument1 is null)
                        {
                            // Only the document, the connector and its own parent are passed; the
                            // other side's parent plays no part in a removal.
                            aChangeManager.CreateECO_RemoveMember_2(
                                Document2,
                                ObjectInDocument2,
                                ParentOfObject2,
                                TModificationKind.eModification_RemoveSystemDesignModuleConnector
                                );
                        }
                        else
                        {
                            aChangeManager.CreateECO_RemoveMember_2(Document1, ObjectInDocument1, ParentOfObject1, TModificationKind.eModification_RemoveSystemDesignModuleConnector);
                        }

                        break;
                    }
            }
        }
    }
}
