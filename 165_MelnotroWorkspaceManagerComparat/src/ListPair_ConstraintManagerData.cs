/*
 * Compares constraint-manager data objects between a reference and a target document. Pairs count
 * as perfect matches when SameAs holds, and a matched pair that fails SameAs is recorded as one
 * difference. Extra objects are reported with their owning documents, or with the list's own
 * documents when an object has no owner.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_ConstraintManagerData : DocumentListPair
    {
        public ListPair_ConstraintManagerData(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aComparator, aTargetList, aReferenceList)
        {
        }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            ConstraintManagerData lTargetData = (ConstraintManagerData)aMatchedPair.TargetObject;
            ConstraintManagerData lReferenceData = (ConstraintManagerData)aMatchedPair.ReferenceObject;
            // Only an overall SameAs result is checked, so any mismatch yields exactly one
            // difference object, whatever fields differ.
            if (!lTargetData.SameAs(lReferenceData))
            {
                DifferenceManager.CreateDifferenceObject_ConstraintManagerData(lReferenceData?.ObjectIntf, lTargetData?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// The reference side is resolved first, then the target side, the same way. An object and
        /// its owner document are used only when both are present; otherwise the list's document is
        /// passed together with a null object.
        /// </summary>
        protected override void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
        {
            Document lObjectInDocument_Reference;
            DMObject lExtraDataIntf_Reference;
            if (aObjectInDocument1 != null && aObjectInDocument1.OwnerDocument != null)
            {
                lObjectInDocument_Reference = aObjectInDocument1.OwnerDocument;
                lExtraDataIntf_Reference = aObjectInDocument1;
            }
            else
            {
                lObjectInDocument_Reference = ReferenceDocument;
                lExtraDataIntf_Reference = null;
            }

            Document lObjectInDocument_Target;
            DMObject lExtraDataIntf_Target;
            if (aObjectInDocument2 != null && aObjectInDocument2.OwnerDocument != null)
            {
                lObjectInDocument_Target = aObjectInDocument2.OwnerDocument;
                lExtraDataIntf_Target = aObjectInDocument2;
            }
            else
            {
                lObjectInDocument_Target = TargetDocument;
                lExtraDataIntf_Target = null;
            }

            DifferenceManager.CreateDifferenceObject_ExtraConstraintManagerData(aOwnerDocument?.DocumentIntf, lObjectInDocument_Reference?.DocumentIntf, lObjectInDocument_Target?.DocumentIntf, lExtraDataIntf_Reference?.ObjectIntf, lExtraDataIntf_Target?.ObjectIntf);
        }

        /// <summary>
        /// The reference object's SameAs is called with the target, and both must be
        /// ConstraintManagerData or the casts throw.
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            return ((ConstraintManagerData)aReferenceObject).SameAs((ConstraintManagerData)aTargetObject);
        }
    }
}
