/*
 * Compares pin pairs between two documents. Both lists are copied and sorted by name, primitive
 * count and then primitive descriptors. Primitives are matched by search id and upper-case
 * descriptor value id, with their Used flags as shared scratch reset before each pair check. Pin
 * pairs left unpaired are matched by name at weight 0.25, and matched pairs report only name
 * differences. PreProcess builds pin-pair search lists on both documents.
 */
using System.Collections.Generic;
using System;
using DXP;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_PinPairs : DocumentListPair
    {
        /// <summary>
        /// Orders by name, then by primitive count, then by each primitive's descriptor in position
        /// order, where the first difference decides. Example: two pairs with the same name and 2
        /// and 3 primitives sort the 2-primitive pair first. If either object is not a PinPair, the
        /// pair counts as equal.
        /// </summary>
        private class PinPairsComparer : Comparer<DMObject>
        {
            public override int Compare(DMObject aPinPair1, DMObject aPinPair2)
            {

                if ((aPinPair1 as PinPair) == null || (aPinPair2 as PinPair) == null)
                    return 0;
                PinPair firstPinPair = aPinPair1 as PinPair;
                PinPair secondPinPair = aPinPair2 as PinPair;
                int compareResult = Utils.AlphaNumericComparator.Compare(firstPinPair.Name, secondPinPair.Name);
                if (compareResult == 0)
                {
                    compareResult = firstPinPair.Primitives.Count.CompareTo(secondPinPair.Primitives.Count);
                    if (compareResult == 0)
                    {
                        for (int index = 0, count = firstPinPair.Primitives.Count; index < count; index++)
                        {
                            compareResult = Utils.AlphaNumericComparator.Compare(firstPinPair.Primitives[index].LongDescriptorString, secondPinPair.Primitives[index].LongDescriptorString);
                            if (compareResult != 0)
                                break;
                        }
                    }
                }

                return compareResult;
            }
        }

        /// <summary>
        /// The base gets the caller's lists, and the fields are then replaced with sorted copies.
        /// The caller's lists keep their own order.
        /// </summary>
        public ListPair_PinPairs(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList) 
            : base(aDocumentComparator, aTargetList, aReferenceList)
        {
            DMObjectList sortedTargetList = new DMObjectList(aTargetList.Document);
            DMObjectList sortedReferenceList = new DMObjectList(aReferenceList.Document);

            for (int index = 0, count = aTargetList.Count; index < count; index++)
            {
                sortedTargetList.Add(aTargetList[index]);
            }

            for (int index = 0, count = aReferenceList.Count; index < count; index++)
            {
                sortedReferenceList.Add(aReferenceList[index]);
            }

            PinPairsComparer pinPairsComparer = new PinPairsComparer();
            sortedTargetList.Sort(pinPairsComparer);
            targetList = sortedTargetList;
            sortedReferenceList.Sort(pinPairsComparer);
            referenceList = sortedReferenceList;


            // Options come from the reference project's pin-pair comparison options, and are left
            // as set by the base when there is no reference document.
            if(ReferenceDocument != null)
            {
                Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdPinPair);
            }
        }

        /// <summary>
        /// Only a change in the upper-case name value id is reported. Primitive differences produce
        /// no report here.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            PinPair targetPinPair = (PinPair)aMatchedPair.TargetObject;
            PinPair referencePinPair = (PinPair)aMatchedPair.ReferenceObject;

            if (targetPinPair.Name_Upper_ValueId != referencePinPair.Name_Upper_ValueId)
            {
                DifferenceManager.CreateDifferenceObject_PinPairName(referencePinPair?.ObjectIntf, targetPinPair?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Marks the primitives on both pin pairs that have a counterpart, without stopping at the
        /// first miss. The second pass catches reference primitives that the target pass did not
        /// reach.
        /// </summary>
        protected override void MarkMatchedMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            DMObject foundPrimitive = null;
            PinPair targetPinPair = (PinPair)aTargetObject;
            PinPair referencePinPair = (PinPair)aReferenceObject;

            // The Used flags persist from earlier checks. Without this reset, already-marked
            // primitives would be skipped.
            SetStatePrimitivesNotUsed(targetPinPair);
            SetStatePrimitivesNotUsed(referencePinPair);
            
            for (int index = 0, count = targetPinPair.Primitives.Count; index < count; index++)
            {
                DMObject checkPrimitive = targetPinPair.Primitives[index];

                if (!checkPrimitive.Used)
                {
                    CheckPrimitiveAgainstPinPair(checkPrimitive, referencePinPair, ref foundPrimitive);
                }
            }

            //In some cases, the reference has pin pairs which are appended 
            //to the target pin pair. So we need to check the reference pin
            //pair too.
            for (int index = 0, count = referencePinPair.Primitives.Count; index < count; index++)
            {
                DMObject checkPrimitive = referencePinPair.Primitives[index];
                
                if (!checkPrimitive.Used)
                {
                    CheckPrimitiveAgainstPinPair(checkPrimitive, targetPinPair, ref foundPrimitive);
                }
            }
        }
        
                
        /// <summary>
        /// The base runs first, then the pin-pair search lists are built on both documents.
        /// </summary>
        public override void PreProcess()
        {
            base.PreProcess();
            TargetDocument.PinPairsSearchList_Create(true);
            ReferenceDocument.PinPairsSearchList_Create(true);            
        }

        /// <summary>
        /// A missing member on either side never matches.
        /// </summary>
        protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            if (aMember1 == null || aMember2 == null)
            {
                return false;
            }

            return PrimitivesMatch(aMember1, aMember2);
        }

        /// <summary>
        /// Same two passes as MarkMatchedMembersInObjectPair, but returns false at the first
        /// primitive with no counterpart, which can leave some flags set. Example: target
        /// primitives P and Q, reference primitives P, Q and R. R is not found in the target, so
        /// the result is false.
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetPinPair, DMObject aReferencePinPair)
        {
            DMObject foundPrimitive = null;
            PinPair targetPinPair = (PinPair)aTargetPinPair;
            PinPair referencePinPair = (PinPair)aReferencePinPair;

            SetStatePrimitivesNotUsed(targetPinPair);
            SetStatePrimitivesNotUsed(referencePinPair);

            for (int index = 0, count = targetPinPair.Primitives.Count; index < count; index++)
            {
                DMObject checkPrimitive = targetPinPair.Primitives[index];
                
                if (!checkPrimitive.Used && !CheckPrimitiveAgainstPinPair(checkPrimitive, referencePinPair, ref foundPrimitive))
                {
                    return false;
                }
            }

            //In some cases, the reference has pin pairs that were appended 
            //to the target pin pair. So we need to check the reference pin
            //pair too.
            for (int index = 0, count = referencePinPair.Primitives.Count; index < count; index++)
            {
                DMObject checkPrimitive = referencePinPair.Primitives[index];
                
                if (!checkPrimitive.Used && !CheckPrimitiveAgainstPinPair(checkPrimitive, targetPinPair, ref foundPrimitive))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// The pin pair's name identifies it.
        /// </summary>
        protected override string GetObjectIdentifier(DMObject anObject)
        { return ((PinPair)anObject).Name; }

        /// <summary>
        /// Fallback pairing by name for unpaired pin pairs, weighted 1.0 / 4 = 0.25. The target
        /// pass runs first, and Used is set on both sides so the reference pass cannot pair the
        /// same objects again.
        /// </summary>
        protected override void Find_PartialMatchesByName()
        {
            Find_UnMatchedTargetObjects();
            int mCount = UnMatchedObjects_Target.Count;
            for (int mIndex = 0; mIndex < mCount; mIndex++)
            {
                PinPair targetPinPair = (PinPair)UnMatchedObjects_Target[mIndex];
                
                PinPair referencePinPair = ReferenceDocument.FastFindPinPairByName(targetPinPair);
                // A name hit is rejected if that pin pair is already paired or is not valid for
                // comparison.
                if (referencePinPair != null && !referencePinPair.Used && referencePinPair.IsValidForComparison)
                {
                    MatchedPairs.Add(new MatchedPair(referencePinPair, targetPinPair, 1.0 / 4));
                    targetPinPair.Used = true;
                    referencePinPair.Used = true;
                }
            }


            Find_UnMatchedReferenceObjects();
            int rCount = UnMatchedObjects_Reference.Count;
            for (int rIndex = 0; rIndex < rCount; rIndex++)
            {
                PinPair referencePinPair = (PinPair)UnMatchedObjects_Reference[rIndex];
                
                PinPair targetPinPair = TargetDocument.FastFindPinPairByName(referencePinPair);
                if (targetPinPair != null && !targetPinPair.Used && targetPinPair.IsValidForComparison)
                {
                    MatchedPairs.Add(new MatchedPair(referencePinPair, targetPinPair, 1.0 / 4));
                    targetPinPair.Used = true;
                    referencePinPair.Used = true;
                }
            }

        }

        /// <summary>
        /// Clears Used on every primitive of the pin pair.
        /// </summary>
        private void SetStatePrimitivesNotUsed(PinPair aPinPair)
        {
            for (int index = 0, count = aPinPair.Primitives.Count; index < count; index++)
            {
                aPinPair.Primitives[index].Used = false;
            }
        }

        /// <summary>
        /// Looks the primitive up in aPinPair by search id, then confirms it with PrimitivesMatch.
        /// Both primitives are marked only when both steps succeed. aFoundPrimitive is overwritten
        /// on every call, with null when the lookup finds nothing.
        /// </summary>
        private bool CheckPrimitiveAgainstPinPair(DMObject aCheckPrimitive, PinPair aPinPair, ref DMObject aFoundPrimitive)
        {
            aFoundPrimitive = aPinPair.FindPrimitiveBySearchId(aCheckPrimitive);
            if (aFoundPrimitive != null && PrimitivesMatch(aCheckPrimitive, aFoundPrimitive))
            {
                aCheckPrimitive.SetUsed(true, false);
                aFoundPrimitive.SetUsed(true, false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A zero descriptor value id on the target side never matches, so two primitives that both
        /// have id 0 are not treated as equal.
        /// </summary>
        private bool PrimitivesMatch(DMObject aTargetPrimitive, DMObject aReferencePrimitive)
        {

            return aTargetPrimitive.LongDescriptorString_Upper_ValueId != 0 && aTargetPrimitive.LongDescriptorString_Upper_ValueId == aReferencePrimitive.LongDescriptorString_Upper_ValueId;
        }
    }
}
