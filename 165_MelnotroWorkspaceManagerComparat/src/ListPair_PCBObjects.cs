/*
 * Compares external PCB objects read from both documents. Both lists are sorted by hash so that
 * the inherited hash-sequence diff sees them in the same order. A matched pair is reported as a
 * PCB object difference when its hashes differ. Partial candidates are scored on kind, layer,
 * identifier and bounding rectangle.
 */
using System;
using System.Collections.Generic;
using rt_basic;
using DXPObjects_Interfaces;
using Melnotro.WorkspaceManager.Core;
using DXP;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_PCBObjects : ListPair_PhysicalObjects
    {
        /// <summary>
        /// The lists are built from the TargetDocument and ReferenceDocument properties, not from
        /// the constructor arguments.
        /// </summary>
        public ListPair_PCBObjects(DocumentComparator_Abstract aDocumentComparator, Document aTargetDocument, Document aReferenceDocument) : base(aDocumentComparator, null, null)
        {
            targetList = new DMObjectList(TargetDocument);
            referenceList = new DMObjectList(ReferenceDocument);

            ComparatorReaders.ReadPcbExternalObjectsToList(TargetDocument, targetList);
            ComparatorReaders.ReadPcbExternalObjectsToList(ReferenceDocument, referenceList);

            // One comparer sorts both lists, so objects with equal hashes land in the same
            // relative order on each side. This is what lets the diff align them as unchanged
            // runs.
            ExternalObjectsWithHashComparer hashComparer = new ExternalObjectsWithHashComparer();
            targetList.Sort(hashComparer);
            referenceList.Sort(hashComparer);
        }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            // ObjectsPerfectMatch here is inherited and compares hashes only, so any change in an
            // object's hash is reported.
            if (!ObjectsPerfectMatch(aMatchedPair.TargetObject, aMatchedPair.ReferenceObject))
            {
                DifferenceManager.CreateDifferenceObject_PcbObject(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }
         
        /// <summary>
        /// Objects of different kinds always score 0. Otherwise the points add up: layer 50,
        /// identifier 100, bounding rectangle 200, for a maximum of 350. Example: same kind, layer
        /// and identifier but moved gives 50 + 100 = 150.
        /// </summary>
        protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            bool SamePcbObjectId()
            { return ((ExternalObject)aTargetObject).Kind == ((ExternalObject)aReferenceObject).Kind; }
            
            bool SamePcbLayer()
            { return ((ExternalObject)aTargetObject).Layer == ((ExternalObject)aReferenceObject).Layer; }
            
            bool SameLocations()
            {
                TRect targetRectangle = ((ExternalObject)aTargetObject).BoundingRectangle;
                TRect referenceRectangle = ((ExternalObject)aReferenceObject).BoundingRectangle;
                // All four edges must be exactly equal. A shift of any edge scores no location
                // points.
                return targetRectangle.Left == referenceRectangle.Left &&
                       targetRectangle.Right == referenceRectangle.Right &&
                       targetRectangle.Top == referenceRectangle.Top &&
                       targetRectangle.Bottom == referenceRectangle.Bottom;
            }

            bool SameIdentifier()
            {
                return StringUtils.SameStr(((ExternalObject)aTargetObject).Identifier,
                                           ((ExternalObject)aReferenceObject).Identifier);
            }
            
            if (aTargetObject == null) return 0;
            if (aReferenceObject == null) return 0;

            double retVal = 0;
            if (SamePcbObjectId())
            {
                if (SamePcbLayer()) retVal += 50;
                if (SameIdentifier()) retVal += 100;
                if (SameLocations()) retVal += 200;
            }
            return retVal;
        }

        /// <summary>
        /// Orders by the integer Hash alone. Objects with equal hashes compare as equal, and their
        /// relative order is left to the sort.
        /// </summary>
        private class ExternalObjectsWithHashComparer : Comparer<DMObject>
        {
            public override int Compare(DMObject aExternal1, DMObject aExternal2)
            {
                return ((ExternalObject)aExternal1).Hash.CompareTo(((ExternalObject)aExternal2).Hash);
            }
        }
    }
}
