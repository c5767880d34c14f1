/*
 * Handles a system-design pin whose net membership differs between two documents.
 * GetState_ModificationKind chooses add-to-net or remove-from-net from which side's pin
 * IsSdPinInExternalNet flags and which document is being changed. CreateECO passes that kind, the
 * target document and both objects, target object first, to the change manager. When the flags are
 * equal, or for other actions, the base Difference_Pin kind is used.
 */
using RT_Workspace;
using static Melnotro.WorkspaceManager.Differences.DifferenceManagerTypes;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences
{
    internal class Difference_ExtraSystemDesignPinInNet : Difference_Pin
    {
        public Difference_ExtraSystemDesignPinInNet(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2) : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
        {
        }

        protected override TModificationKind GetState_ModificationKind()
        {
            // Both objects are cast to INetItem without a check, so each side must hold an object
            // implementing it, or an InvalidCastException is thrown before the action is read.
            var lDoc1InNotConnected = ((INetItem)ObjectInDocument1).IsSdPinInExternalNet();
            var lDoc2InNotConnected = ((INetItem)ObjectInDocument2).IsSdPinInExternalNet();

            switch (SynchronizeAction())
            {
                // Changing document 1: if only side 1 is flagged (true, false) the pin is removed
                // from a net; if only side 2 is flagged (false, true) it is added.
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    if (lDoc1InNotConnected && lDoc2InNotConnected is false)
                    {
                        return TModificationKind.eModification_RemoveSystemDesignPinFromNet;
                    }
                    else if (lDoc1InNotConnected is false && lDoc2InNotConnected)
                    {
                        return TModificationKind.eModification_AddSystemDesignPinToNet;
                    }
                    else
                    {
                        // Equal flags, both true or both false, leave no net change to express, so
                        // control drops to the base kind.
                        break;
                    }
                // Changing document 2 mirrors this: (true, false) yields an add and (false, true)
                // yields a remove, since document 2 is moved toward document 1's state.
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    if (lDoc1InNotConnected && lDoc2InNotConnected is false)
                    {
                        return TModificationKind.eModification_AddSystemDesignPinToNet;
                    }
                    else if (lDoc1InNotConnected is false && lDoc2InNotConnected)
                    {
                        return TModificationKind.eModification_RemoveSystemDesignPinFromNet;
                    }
                    else
                    {
                        break;
                    }
            }

            // Reached for equal flags or any action other than the two changes, for example add or
            // remove member.
            return base.GetState_ModificationKind();
        }

        public override void CreateECO(IChangeManager aChangeManager)
        {
            switch (SynchronizeAction())
            {
                default:
                    {
                        break;
                    }
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    {
                        // The kind is recomputed from the same flags here, so both objects must
                        // still satisfy the INetItem cast when the ECO is built.
                        aChangeManager.CreateECO_ChangeObject(Document1, GetState_ModificationKind(), ObjectInDocument1, ObjectInDocument2);

                        break;
                    }
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    {
                        // For document 2 the object order swaps, keeping the object in the changed
                        // document first.
                        aChangeManager.CreateECO_ChangeObject(Document2, GetState_ModificationKind(), ObjectInDocument2, ObjectInDocument1);

                        break;
                    }
            }
        }
    }
}
