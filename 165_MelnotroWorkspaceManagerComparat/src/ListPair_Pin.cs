/*
 * Compares component pins between two documents. The constructor flattens every component's valid
 * pins into one list per side and stores each pin's position within its component in SortingData.
 * Both lists are then sorted by pin id. Perfect matches need equal id and physical part designator
 * value ids and are found by binary search over the unused reference pins. Similarity adds fixed
 * fractions for id, pin swap and part swap. Differences in package length and propagation delay
 * are reported only for pairs whose ids match.
 */
using System.Collections.Generic;
using DXP;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_Pin : DocumentListPair
    {
        /// <summary>
        /// Orders pins by Id with the alphanumeric comparator. Ties are broken by SortingData in
        /// descending order because the result is negated. Example: two pins with the same Id at
        /// component positions 0 and 3 sort with the position-3 pin first. If either object is not
        /// a Pin, the pair counts as equal.
        /// </summary>
        private class PinsComparer : Comparer<DMObject>
        {
            public PinsComparer()
            {

            }
            public override int Compare(DMObject aPin1, DMObject aPin2)
            {

                if ((aPin1 as Pin) == null || (aPin2 as Pin) == null)
                    return 0;
                Pin firstPin = aPin1 as Pin;
                Pin secondPin = aPin2 as Pin;
                int compareResult = Utils.AlphaNumericComparator.Compare(firstPin.Id, secondPin.Id);
                if (compareResult == 0)
                {
                    compareResult = -firstPin.SortingData.CompareTo(secondPin.SortingData);
                }

                return compareResult;
            }
        }
        /// <summary>
        /// Uses the same key as ObjectsPerfectMatch, the id value id followed by the physical part
        /// designator value id. A binary search with this comparer therefore finds a pin that is a
        /// perfect match.
        /// </summary>
        private class PinIdsComparer : Comparer<DMObject>
        {
            public override int Compare(DMObject aLeft, DMObject aRight)
            {
                Pin leftPin = (Pin)aLeft;
                Pin rightPin = (Pin)aRight;

                int compareResult = leftPin.DM_Id_ValueId.CompareTo(rightPin.DM_Id_ValueId);
                if (compareResult == 0)
                {
                    compareResult = leftPin.DM_PhysicalPartDesignator_ValueId.CompareTo(rightPin.DM_PhysicalPartDesignator_ValueId);
                }
                return compareResult;
            }
        }

        /// <summary>
        /// The base gets null lists and the fields are set at the end. Documents come from the
        /// comparator when there is one, and otherwise from the incoming lists.
        /// </summary>
        public ListPair_Pin(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
            : base(aDocumentComparator, null, null)
        {

            Document referenceDocument = Comparator == null ? aReferenceList.Document : ((DocumentComparator_Abstract)Comparator).ReferenceDocument;
            Document targetDocument = Comparator == null ? aTargetList.Document : ((DocumentComparator_Abstract)Comparator).TargetDocument;
            DMObjectList targetList = new DMObjectList(targetDocument);
            DMObjectList referenceList = new DMObjectList(referenceDocument);
            // Sorting by Pin id can destroy a link to swap object (AD10 doesn't store this link) but in this case
            // we can save a row, index and it will be a sufficient to create a link to swap object
            if (aTargetList.Document != null && aTargetList.Document.ObjectKind == TWorkspaceObjectId.eIdDocumentSCH
                && aReferenceList.Document != null && aReferenceList.Document.ObjectKind == TWorkspaceObjectId.eIdDocumentSCH)
            {
                // When both documents are schematics, target pins are taken directly from each
                // component.
                aTargetList.ForEach(aComponent =>
                {
                    // Entries that are not components are skipped.
                    if(!(aComponent is Component comp))
                        return;
                    for (int index = 0, count = comp.Pins.Count; index < count; index++)
                    {
                        DMObject pin = comp.Pins[index];
                        // Only valid pins are added. SortingData is the index in the component's
                        // full pin list, so skipped invalid pins still advance it.
                        if (pin.IsValidForComparison)
                        {
                            ((Pin)pin).SortingData = index;
                            targetList.Add(pin);
                        }
                    }
                });
            }
            else
            {
                // For any other document pair, target pins come only from each component's first
                // sub part. A component without one contributes no pins.
                aTargetList.ForEach(aComponent =>
                {
                    if(!(aComponent is Component comp))
                        return;
                    Part firstSubPart = comp.FirstSubPart;
                    if (firstSubPart == null)
                        return;
                    for (int index = 0, count = firstSubPart.Pins.Count; index < count; index++)
                    {
                        DMObject pin = firstSubPart.Pins[index];
                        if (pin.IsValidForComparison)
                        {
                            ((Pin) pin).SortingData = index;
                            targetList.Add(pin);
                        }
                    }
                });
            }
            
            // Reference pins always come directly from each component, whatever the document
            // kinds.
            aReferenceList.ForEach(aComponent =>
            {
                if(!(aComponent is Component comp))
                    return;
                for (int index = 0, count = comp.Pins.Count; index < count; index++)
                {
                    DMObject pin = comp.Pins[index];
                    if (pin.IsValidForComparison)
                    {
                        ((Pin)pin).SortingData = index;
                        referenceList.Add(pin);
                    }
                }
            });

            // Both sides share one comparer so that equal pins end up in the same relative order.
            PinsComparer pinsComparer = new PinsComparer();
            targetList.Sort(pinsComparer);
            referenceList.Sort(pinsComparer);

            this.targetList = targetList;
            this.referenceList = referenceList;
        }


        /// <summary>
        /// Only pairs whose id and designator match but whose package length or delay differ are
        /// reported, and each property is reported on its own. Pairs that matched with different
        /// ids produce nothing here.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            Pin targetPin = (Pin)aMatchedPair.TargetObject;
            Pin referencePin = (Pin)aMatchedPair.ReferenceObject;
            
            if (ObjectsPerfectMatch(targetPin, referencePin) && !MembersMatch(aMatchedPair.TargetObject, aMatchedPair.ReferenceObject))
            {
                if (targetPin.PinPackageLength != referencePin.PinPackageLength)
                {
                    DifferenceManager.CreateDifferenceObject_PinPackageLength(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                }

                if (!EDP.RtSchUtils.CompareDelays(targetPin.PinPropagationDelay, referencePin.PinPropagationDelay))
                {
                    DifferenceManager.CreateDifferenceObject_PinPropagationDelay(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                }
            }
        }

        /// <summary>
        /// Score is at most 0.99 (0.66 + 0.165 + 0.165). Example: same id and designator and same
        /// pin swap id but a different part swap id gives 0.66 + 0.165 = 0.825. The swap ids add
        /// score even when the ids differ.
        /// </summary>
        protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            double score = 0;
            Pin targetPin = (Pin)aTargetObject;
            Pin referencePin = (Pin)aReferenceObject;
            if (targetPin.DM_Id_ValueId == referencePin.DM_Id_ValueId && targetPin.DM_PhysicalPartDesignator_ValueId == referencePin.DM_PhysicalPartDesignator_ValueId)
            {
                score += 66.0 / 100; //66% for matched pin number
            }

            if (targetPin.PinSwapId == referencePin.PinSwapId)
            {
                score += 16.5 / 100; //16.5% for matched pin swap
            }

            if (targetPin.PartSwapId == referencePin.PartSwapId)
            {
                score += 16.5 / 100; //16.5% for matched part swap
            }

            return score;
        }

        /// <summary>
        /// Every object is accepted, with no per-object validity filter at this stage.
        /// </summary>
        protected override bool IsValidForComparison(DMObject aObject)
        { return true; }

        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            Pin targetPin = (Pin)aTargetObject;
            Pin referencePin = (Pin)aReferenceObject;
            return targetPin.DM_Id_ValueId == referencePin.DM_Id_ValueId && 
                   targetPin.DM_PhysicalPartDesignator_ValueId == referencePin.DM_PhysicalPartDesignator_ValueId;
        }

        /// <summary>
        /// Unused reference pins are copied and sorted by id key. For each unused target pin, a
        /// binary search finds one reference pin with the same key. The found entry is then
        /// removed, so a later target pin with the same key can only reach another duplicate. Each
        /// pair is logged with its members and added with score 100. Progress is counted per target
        /// pin.
        /// </summary>
        protected override void Find_PerfectMatches()
        {
            Utils.PercentInit("Finding perfect matches...", targetList.Count);
            List<DMObject> sortedReferences = new List<DMObject>(referenceList.Count);
            for (int index = 0, count = referenceList.Count; index < count; index++)
            {
                DMObject pin = referenceList[index];
                if (!pin.Used)
                {
                    sortedReferences.Add(pin);
                }
            }
            PinIdsComparer pinIdsComparer = new PinIdsComparer();
            sortedReferences.Sort(pinIdsComparer);

            for (int index = 0, count = targetList.Count; index < count; index++)
            {
                DMObject targetPin = targetList[index];
                if (!targetPin.Used)
                {
                    int foundIndex = sortedReferences.BinarySearch(targetPin, pinIdsComparer);
                    if (foundIndex >= 0)
                    {
                        DMObject referencePin = sortedReferences[foundIndex];
                        // The copy held only unused pins when it was built, so this check guards
                        // against pins marked since then.
                        if (!referencePin.Used)
                        {
                            LogFile.WriteLine($"Add Perfect Pair - Ref:{referencePin.LongDescriptorString} Tar:{targetPin.LongDescriptorString}");
                            for (int i = 0, c = referencePin.Members.Count; i < c; i++)
                            {
                                LogFile.WriteLine($"   RefMember:{referencePin.Members[i].LongDescriptorString}");
                            }

                            for (int i = 0, c = targetPin.Members.Count; i < c; i++)
                            {
                                LogFile.WriteLine($"   TarMember:{targetPin.Members[i].LongDescriptorString}");
                            }

                            MatchedPairs.Add(DoCreateMatchedPair(referencePin, targetPin, 100, this));
                            targetPin.Used = true;
                            referencePin.Used = true;
                        }

                        // The entry is removed even when it was already used, so the same
                        // reference pin is never returned twice.
                        sortedReferences.RemoveAt(foundIndex);
                    }
                }

                Utils.PercentUpdate();
            }

            Utils.PercentFinish();
        }
        /// <summary>
        /// Perfect-match key plus equal package length and delays equal under CompareDelays.
        /// </summary>
        protected bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            Pin targetPin = (Pin)aMember1;
            Pin referencePin = (Pin)aMember2;
            return targetPin.DM_Id_ValueId == referencePin.DM_Id_ValueId &&
                   targetPin.DM_PhysicalPartDesignator_ValueId == referencePin.DM_PhysicalPartDesignator_ValueId &&
                   targetPin.PinPackageLength == referencePin.PinPackageLength &&
                   EDP.RtSchUtils.CompareDelays(targetPin.PinPropagationDelay, referencePin.PinPropagationDelay);
        }
    }
}
