/*
 * Represents an object that exists in only one of the two documents. The synchronize decision
 * becomes either adding the object to the document that lacks it or removing it from the document
 * that has it, and CreateECO issues the matching change order. The only related object is
 * whichever side exists.
 */
using DXP = Melnotro.Dxp.Classes.V1;
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences
{

    internal class ExtraObjectDifference : Difference
    {
        #region Constructors
        public ExtraObjectDifference(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2) :
            base(aOwnerDocument, aDifferenceKind,
            aDocument1, aDocument2,
            aObjectInDocument1, aObjectInDocument2)
        {
            if (ObjectInDocument1 != null)
                RelatedObjects.Add(ObjectInDocument1);
            else
                RelatedObjects.Add(ObjectInDocument2);
        }
        #endregion

        /// <summary>
        /// Adding targets the document without the object and passes the present object; removal
        /// targets the document that holds it. Other actions create nothing.
        /// </summary>
        public override void CreateECO(IChangeManager aChangeManager)
        {
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument:
                    if (ObjectInDocument1 == null)
                        aChangeManager.CreateECO_AddObject(Document1, ObjectInDocument2);
                    else aChangeManager.CreateECO_AddObject(Document2, ObjectInDocument1);
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument:
                    if (ObjectInDocument1 == null)
                        aChangeManager.CreateECO_RemoveObject(Document2, ObjectInDocument2);
                    else aChangeManager.CreateECO_RemoveObject(Document1, ObjectInDocument1);
                    break;
            }
        }

        /// <summary>
        /// The text is the descriptor, then "in", then the owning document's name; at least one
        /// side must be present.
        /// </summary>
        public override string GetState_DifferenceDetails()
        {
            if (ObjectInDocument1 != null)
                return ObjectDescriptor1() + " in " + ObjectInDocument1.DM_OwnerDocumentName();
            return ObjectDescriptor2() + " in " + ObjectInDocument2.DM_OwnerDocumentName();
        }
        /// <summary>
        /// Example: with the object only in document 1, updating document 1 removes it there, while
        /// updating document 2 adds it to document 2.
        /// </summary>
        public override DifferenceManagerTypes.SynchronizeAction SynchronizeAction()
        {
            switch (SynchronizeDecision)
            {
                case global::Differences.Interfaces.TSynchronizeDecision.eUpdateDocument1:
                    if (ObjectInDocument1 != null)
                        return DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument;
                    else return DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument;
                case global::Differences.Interfaces.TSynchronizeDecision.eUpdateDocument2:
                    if (ObjectInDocument1 != null)
                        return DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument;
                    else return DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument;
            }
            return DifferenceManagerTypes.SynchronizeAction.eNoAction;
        }
    }
}
