/*
 * Compares the external objects of two schematic documents, pairing target and reference objects
 * and reporting differences for those pairs and for the leftovers. Both lists are sorted by
 * ExternalObjectsComparer, and perfect matches are found by binary search in that order, with
 * paired objects marked Used. When more than 40 reference objects remain without a perfect pair,
 * the most common location offsets between same-named parts and symbols are tried in turn. For
 * each offset, the unmatched reference objects are moved and matched again, and each pass's pairs
 * are collected into new group objects appended to both lists. If too many objects still differ,
 * the user is asked before partial and manual matching run.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Basic;
using DXP;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_SchematicObjects : ListPair_PhysicalObjects
    {
        /// <summary>
        /// Once more than this many reference objects lack a perfect pair, Run and the offset
        /// search treat the comparison as too large.
        /// </summary>
        private const int TooManyDifferencesAbsoluteThreshold = 40;

        /// <summary>
        /// This is true only around the Find_PerfectMatches calls made while an offset is tried;
        /// while it is set, each new pair's objects are also added to group objects.
        /// </summary>
        private bool matchingTranslatedObjects;

        /// <summary>
        /// The base lists start as null and are replaced below once both sides are read and sorted.
        /// </summary>
        public ListPair_SchematicObjects(DocumentComparator_Abstract aDocumentComparator, Document aTargetDocument, Document aReferenceDocument) : base(aDocumentComparator, null, null)
        {
            matchingTranslatedObjects = false;
            
            var targetList = new DMObjectList(aTargetDocument);
            var referenceList = new DMObjectList(aReferenceDocument);

            ComparatorReaders.ReadSchExternalObjectsToList(aTargetDocument, targetList);
            ComparatorReaders.ReadSchExternalObjectsToList(aReferenceDocument, referenceList);

            var comparer = new ExternalObjectsComparer();
            // Sorted by the same key order that perfect matching uses: kind, bounding rectangle,
            // identifier, extended description, then hash.
            targetList.Sort(comparer);
            referenceList.Sort(comparer);

            base.targetList = targetList;
            base.referenceList = referenceList;
        }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            // A pair is reported when its objects differ under the comparer, or when the target is
            // a group object, so a target group always reaches DifferenceManager even if the
            // objects compare equal. The cast assumes the target is an ExternalObject.
            if (!ObjectsPerfectMatch(aMatchedPair.TargetObject, aMatchedPair.ReferenceObject) || ((ExternalObject)aMatchedPair.TargetObject).GroupedSchObjects_Count != 0)
            {
                DifferenceManager.CreateDifferenceObject_SchematicObject(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Pairs still-unused objects whose comparer keys are equal. The unused objects of each
        /// side are first inserted into fresh sorted lists, so BinarySearch runs on the order the
        /// comparer defines, and each reference is looked up once.
        /// </summary>
        protected override void Find_PerfectMatches()
        {
            ExternalObject referenceGroup = null, targetGroup = null;
            var comparer = new ExternalObjectsComparer();
            var referenceObjects = new List<ExternalObject>(16);
            var targetObjects = new List<ExternalObject>(16);

            for (int i = 0, n = referenceList.Count; i < n; i++)
            {
                if (!referenceList[i].Used)
                {
                    // Insertion keeps the list in comparer order and leaves out an object equal to
                    // one already present, so each key appears once per side.
                    referenceObjects.AddToSortedIgnoreDuplicate((ExternalObject)referenceList[i], comparer);
                }
            }

            for (int i = 0, n = targetList.Count; i < n; i++)
            {
                if (!targetList[i].Used)
                {
                    targetObjects.AddToSortedIgnoreDuplicate((ExternalObject)targetList[i], comparer);
                }
            }

            for (int i = 0, n = referenceObjects.Count; i < n; i++)
            {
                var reference = referenceObjects[i];
                // A non-negative index means there is a target with the same kind, bounding
                // rectangle, identifier, description and hash.
                var index = targetObjects.BinarySearch(reference, comparer);
                if (index >= 0)
                {
                    var target = targetObjects[index];
                    if (!target.Used)
                    {
                        MatchedPairs.Add(new MatchedPair(reference, target, 100.0));
                        reference.Used = true;
                        target.Used = true;

                        // During an offset pass the two group objects are created lazily on the
                        // first pair, one per side, each wrapping a new external object made in
                        // that pair's owner document; null is passed to the wrapper factory when
                        // the owner document is missing.
                        if (matchingTranslatedObjects)
                        {
                            if (referenceGroup == null)
                            {
                                referenceGroup = (ExternalObject)WrapperFactory.Instance.GetOrCreateWrapper(reference.OwnerDocument != null ? DMObjectHelper.CreateExternalObject(reference.OwnerDocument.DocumentIntf) : null);
                            }

                            if (targetGroup == null)
                            {
                                targetGroup = (ExternalObject)WrapperFactory.Instance.GetOrCreateWrapper(target.OwnerDocument != null ? DMObjectHelper.CreateExternalObject(target.OwnerDocument.DocumentIntf) : null);
                            }

                            referenceGroup.AddGroupedSchObject(reference);
                            targetGroup.AddGroupedSchObject(target);
                        }
                    }
                }
            }

            // The groups are appended only after the loops, so they take no part in this pass and
            // exist only if at least one pair was made; Used is not set on them here.
            if (matchingTranslatedObjects && referenceGroup != null && targetGroup != null)
            {
                referenceList.Add(referenceGroup);
                targetList.Add(targetGroup);
            }
        }

        /// <summary>
        /// Equality under ExternalObjectsComparer, which casts both objects to ExternalObject.
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            var comparer = new ExternalObjectsComparer();
            return comparer.Compare(aTargetObject, aReferenceObject) == 0;
        }

        /// <summary>
        /// Scores a candidate pair. Groups with the same non-zero size score 50 outright. Otherwise
        /// both objects must be graphical and share an object id, or the score is 0. Then the score
        /// adds 50 for the same non-empty identifier, 100 for equal locations when the target is a
        /// polygon object, 10 for each polyline vertex equal at the same index, and 100 minus the
        /// difference count with location compared. Example: same id and identifier, not a polygon,
        /// two of three vertices equal, 4 differences: 50 + 20 + 96 = 166.
        /// </summary>
        protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            bool SameSchematicObjectId() => aTargetObject.SchEntity_ObjectId == aReferenceObject.SchEntity_ObjectId;

            bool LocationsEqual(int x1, int y1, int x2, int y2) => x1 == x2 && y1 == y2;

            bool LocationsEqualObj(DMObject aObj1, DMObject aObj2) => aObj1.LocationX == aObj2.LocationX && aObj1.LocationY == aObj2.LocationY;

            bool SameLocations()
            {
                if (!aTargetObject.SchEntity_IsPolygonObject)
                    return false;

                return LocationsEqualObj(aTargetObject, aReferenceObject);
            }

            bool SameIdentifier()
            {
                var targetIdentifier = aTargetObject.SchEntity_IdentifierString;
                var referenceIdentifier = aReferenceObject.SchEntity_IdentifierString;

                // An empty or null target identifier never counts as a match, even when the
                // reference identifier is also empty.
                return !string.IsNullOrEmpty(targetIdentifier) && StringUtils.SameStr(targetIdentifier, referenceIdentifier);
            }

            int GetDifferenceCount(bool ignoreLocation) => ReportSchObjectsDifferences(aTargetObject, aReferenceObject, ignoreLocation);

            int ScorePolygonsSimilarity()
            {
                if (!aTargetObject.SchEntity_IsPolyLine)
                    return 0;

                if (!aReferenceObject.SchEntity_IsPolyLine)
                    return 0;

                var score = 0;
                var numVertices = aTargetObject.PolyLineSchEntity_Vertices.Count;
                // Only indices present in both vertex lists are compared; extra vertices on either
                // side add nothing.
                for (int i = 0; i < numVertices; i++)
                {
                    if (i < aReferenceObject.PolyLineSchEntity_Vertices.Count)
                    {
                        int tX = aTargetObject.PolyLineSchEntity_Vertices[i].X;
                        int tY = aTargetObject.PolyLineSchEntity_Vertices[i].Y;

                        int rX = aReferenceObject.PolyLineSchEntity_Vertices[i].X;
                        int rY = aReferenceObject.PolyLineSchEntity_Vertices[i].Y;

                        if (LocationsEqual(tX, tY, rX, rY))
                        {
                            score += 10;
                        }
                    }
                }

                return score;
            }

            int ScoreGroupedObject()
            {
                var targetExternalObject = aTargetObject as ExternalObject;
                if (targetExternalObject == null)
                    return 0;
                
                var referenceExternalObject = aReferenceObject as ExternalObject;
                if (referenceExternalObject == null)
                    return 0;

                // This check runs before the graphical test below, so two groups need no schematic
                // entity to score.
                if (targetExternalObject.GroupedSchObjects_Count == 0 || referenceExternalObject.GroupedSchObjects_Count == 0)
                    return 0;

                if (targetExternalObject.GroupedSchObjects_Count != referenceExternalObject.GroupedSchObjects_Count)
                    return 0;

                return 50;
            }

            var score = 0.0;

            if (aTargetObject == null) return 0;

            if (aReferenceObject == null) return 0;

            score = ScoreGroupedObject();
            if (score != 0)
            {
                return score;
            }

            if (!aTargetObject.HasSchEntity || !aTargetObject.SchEntity_IsGraphicalObject) return 0;

            if (!aReferenceObject.HasSchEntity || !aReferenceObject.SchEntity_IsGraphicalObject) return 0;

            if (SameSchematicObjectId())
            {
                if (SameIdentifier())
                {
                    score += 50;
                }

                if (SameLocations())
                {
                    score += 100;
                }

                score += ScorePolygonsSimilarity();

                score += 100 - GetDifferenceCount(false);
            }

            return score;
        }

        /// <summary>
        /// Each run starts from cleared results. The second TooManyDifferences call sees the pairs
        /// added by the offset passes, so the user is asked only if those passes did not bring the
        /// count down to 40 or fewer. Declining skips all remaining matching and reporting and
        /// returns false. If manual matching fails, false is returned too, but differences are
        /// still reported.
        /// </summary>
        public override bool Run()
        {
            var success = true;
            PreProcess();

            MatchedPairs.Clear();
            UnMatchedObjects_Reference.Clear();
            UnMatchedObjects_Target.Clear();

            Find_PerfectMatches();

            if (TooManyDifferences())
            {
                Find_PerfectMatchesForTranslatedGroups();
            }

            if (!TooManyDifferences() || ConfirmContinueComparison())
            {
                Find_PartialMatches();
                Find_UnMatchedTargetObjects();
                Find_UnMatchedReferenceObjects();

                if (!Perform_ManualMatching())
                {
                    success = false;
                }

                Report_DifferencesInMatchedPairs();
                Report_ExtraObjects();
            }
            else
            {
                success = false;
            }

            PostProcess();
            return success;
        }

        /// <summary>
        /// Example: 100 reference objects with 55 perfect pairs give 45 estimated differences,
        /// which is above 40, so this returns true. An empty reference list is never too many. The
        /// count includes any group objects appended by offset passes.
        /// </summary>
        private bool TooManyDifferences()
        {
            if (referenceList.Count == 0)
            {
                return false;
            }

            var perfectMatchCount = CountPerfectMatches();
            var estimatedDifferences = referenceList.Count - perfectMatchCount;
            return estimatedDifferences > TooManyDifferencesAbsoluteThreshold;
        }

        /// <summary>
        /// Tries shared location offsets from the most to the least frequent, stopping as soon as
        /// the unmatched count is within the threshold.
        /// </summary>
        private void Find_PerfectMatchesForTranslatedGroups()
        {
            // Gather object deltaXY counts
            var deltaXYPairs = new List<DeltaXYCount>(16);
            var sortedDeltaXYPairs = new List<DeltaXYCount>(16);
            dd(out var itemByIdentifierAndKind_Parts_Reference, out var itemByIdentifierAndKind_Parts_Target, out var itemByIdentifierAndKind_Symbols_Reference, out var itemByIdentifierAndKind_Symbols_Target);
            GatherDeltaXYCounts(itemByIdentifierAndKind_Parts_Reference, itemByIdentifierAndKind_Parts_Target, itemByIdentifierAndKind_Symbols_Reference, itemByIdentifierAndKind_Symbols_Target, deltaXYPairs);
            var comparerByCount = new DeltaXYCount_ByCountComparer();
            for (int i = 0, n = deltaXYPairs.Count; i < n; i++)
            {
                // Every offset is kept, including offsets that share the same count.
                sortedDeltaXYPairs.Add(deltaXYPairs[i]);
            }
            // The sort is ascending by count, so the loop below walks from the end to take the
            // most frequent offset first; offsets with equal counts have no set order between
            // them.
            sortedDeltaXYPairs.Sort(comparerByCount);

            var appliedDeltaXY = new TPoint { X = 0, Y = 0 };
            // for each deltaXY pair, starting with most prominent
            for (int i = sortedDeltaXYPairs.Count - 1; i >= 0; i--)
            {
                var deltaXYPair = sortedDeltaXYPairs[i];
                if (!TooManyDifferences())
                {
                    break;
                }

                // Only the change from the earlier offset is applied, because unmatched reference
                // objects are not moved back between passes.
                UpdateHashWithTranslationForUnmatchedObject(new TPoint { X = deltaXYPair.DeltaXY.X - appliedDeltaXY.X, Y = deltaXYPair.DeltaXY.Y - appliedDeltaXY.Y });
                // appliedDeltaXY holds the total shift so far. For example, offsets (10,0) and
                // then (10,20) move the references by (10,0) and then by (0,20).
                appliedDeltaXY = deltaXYPair.DeltaXY;
                // The flag makes this pass collect its new pairs into fresh group objects, and it
                // is cleared again so later calls work without grouping.
                matchingTranslatedObjects = true;
                Find_PerfectMatches();
                matchingTranslatedObjects = false;
            }
        }

        /// <summary>
        /// The estimate adds the size difference of the two lists to the unmatched reference count:
        /// 100 references, 90 targets and 50 perfect pairs give 50 + 10 = 60. Returns the user's
        /// answer to the yes/no prompt.
        /// </summary>
        private bool ConfirmContinueComparison()
        {
            var perfectMatchCount = CountPerfectMatches();
            var totalObjectCount = referenceList.Count;
            var objectCountDelta = Math.Abs(referenceList.Count - targetList.Count);
            var estimatedDifferences = (totalObjectCount - perfectMatchCount) + objectCountDelta;

            return DXP.Utils.ConfirmNoYes($"There are up to {estimatedDifferences} differences.\nWould you like to continue with the comparison?");
        }

        /// <summary>
        /// Counts pairs scored at 100 or more whose objects are both still marked Used; pairs whose
        /// objects were released are not counted.
        /// </summary>
        private int CountPerfectMatches()
        {
            int perfectMatchCount = 0;
            for (int i = 0, n = MatchedPairs.Count; i < n; i++)
            {
                var pair = MatchedPairs[i];
                if (pair.GetMatchingScore() >= 100.0 && pair.ReferenceObject.Used && pair.TargetObject.Used)
                {
                    perfectMatchCount++;
                }
            }

            return perfectMatchCount;
        }

        /// <summary>
        /// Only unused parts and symbols take part. Each reference is paired with the target of the
        /// same kind that has the same identifier, and each such pair adds its
        /// target-minus-reference offset. The result ends sorted by X and then Y.
        /// </summary>
        private void GatherDeltaXYCounts(Dictionary<string, ExternalObject> aParts_Reference, Dictionary<string, ExternalObject> aParts_Target, Dictionary<string, ExternalObject> aSymbols_Reference, Dictionary<string, ExternalObject> aSymbols_Target, List<DeltaXYCount> aDeltaXYCounts)
        {
            var comparer = new DeltaXYCount_ByXYComparer();

            // go through the parts and symbols dictionaries and add deltaXY parts to aDeltaXYCounts
            foreach (var referenceExtObjPair in aParts_Reference.Values)
            {
                if (aParts_Target.TryGetValue(referenceExtObjPair.Identifier, out var targetExtObjPair))
                {
                    AddDeltaXYToList(targetExtObjPair, referenceExtObjPair, aDeltaXYCounts, comparer);
                }
            }

            foreach (var referenceExtObjPair in aSymbols_Reference.Values)
            {
                if (aSymbols_Target.TryGetValue(referenceExtObjPair.Identifier, out var targetExtObjPair))
                {
                    AddDeltaXYToList(targetExtObjPair, referenceExtObjPair, aDeltaXYCounts, comparer);
                }
            }

            aDeltaXYCounts.Sort(new DeltaXYCount_ByXYComparer());
        }

        /// <summary>
        /// A new offset starts with a count of 1 and is inserted in X-then-Y order, which the
        /// BinarySearch below needs.
        /// </summary>
        private void AddDeltaXYToList(ExternalObject aTargetExternalObject, ExternalObject aReferenceExternalObject, List<DeltaXYCount> aDeltaXYCounts, Comparer<DeltaXYCount> comparer)
        {
            var deltaXYCount = new DeltaXYCount(GetLocationDelta(aTargetExternalObject, aReferenceExternalObject));
            // The search looks for the same offset only, so an offset found again raises the count
            // of its existing entry.
            var index = aDeltaXYCounts.BinarySearch(deltaXYCount, comparer);
            if (index >= 0)
            {
                aDeltaXYCounts[index].Count++;
            }
            else
            {
                aDeltaXYCounts.AddToSortedIgnoreDuplicate(deltaXYCount, comparer);
            }
        }

        /// <summary>
        /// The loop bound is read once, before the loop starts, and every reference object still
        /// unused is shifted by the same offset.
        /// </summary>
        private void UpdateHashWithTranslationForUnmatchedObject(TPoint aDeltaXY)
        {
            for (int i = referenceList.Count, j = 0; j < i; j++)
            {
                var referenceExternalObject = (ExternalObject)referenceList[j];
                if (!referenceExternalObject.Used)
                {
                    UpdateExternalObjectHashWithTranslation(referenceExternalObject, aDeltaXY);
                }
            }
        }

        /// <summary>
        /// Shifts the object with MoveBy, so the next perfect-match pass compares it at its moved
        /// position.
        /// </summary>
        private void UpdateExternalObjectHashWithTranslation(ExternalObject aExternalObject, TPoint aDeltaXY) => aExternalObject.MoveBy(aDeltaXY.X, aDeltaXY.Y);

        /// <summary>
        /// Returns (0,0) when either object is not a graphical schematic object. Example: a target
        /// at (150,200) and a reference at (100,200) give (50,0).
        /// </summary>
        private TPoint GetLocationDelta(ExternalObject aTargetExternalObject, ExternalObject aReferenceExternalObject)
        {
            var locationDelta = new TPoint { X = 0, Y = 0 };
            if (!aTargetExternalObject.HasSchEntity || !aTargetExternalObject.SchEntity_IsGraphicalObject)
            {
                return locationDelta;
            }

            if (!aReferenceExternalObject.HasSchEntity || !aReferenceExternalObject.SchEntity_IsGraphicalObject)
            {
                return locationDelta;
            }

            // Subtracting reference object from target to get target change from reference
            locationDelta.X = aTargetExternalObject.LocationX - aReferenceExternalObject.LocationX;
            locationDelta.Y = aTargetExternalObject.LocationY - aReferenceExternalObject.LocationY;

            return locationDelta;
        }

        /// <summary>
        /// Indexes unused external objects by Identifier, with the parts and symbols of each side
        /// in separate dictionaries. Other kinds are skipped because no dictionary is chosen for
        /// them. When two objects share an identifier, AddIgnoreDuplicate decides which one the key
        /// keeps.
        /// </summary>
        private void dd(out Dictionary<string, ExternalObject> aParts_Reference, out Dictionary<string, ExternalObject> aParts_Target, out Dictionary<string, ExternalObject> aSymbols_Reference, out Dictionary<string, ExternalObject> aSymbols_Target)
        {
            aParts_Reference = new Dictionary<string, ExternalObject>();
            aParts_Target = new Dictionary<string, ExternalObject>();
            aSymbols_Reference = new Dictionary<string, ExternalObject>();
            aSymbols_Target = new Dictionary<string, ExternalObject>();

            for (int i = 0, num = referenceList.Count; i < num; i++)
            {
                var ext = (ExternalObject)referenceList[i];
                Dictionary<string, ExternalObject> d2 = null;

                if (ext.Used)
                {
                    continue;
                }

                if (ext.Kind == RT_Workspace.Consts.eExternalObject.Part)
                {
                    d2 = aParts_Reference;
                }
                else if (ext.Kind == RT_Workspace.Consts.eExternalObject.Symbol)
                {
                    d2 = aSymbols_Reference;
                }

                d2?.AddIgnoreDuplicate(ext.Identifier, ext);
            }


            for (int i = 0, num = TargetList.Count; i < num; i++)
            {
                var ext = (ExternalObject)targetList[i];
                Dictionary<string, ExternalObject> d2 = null;

                if (ext.Used)
                {
                    continue;
                }

                if (ext.Kind == RT_Workspace.Consts.eExternalObject.Part)
                {
                    d2 = aParts_Target;
                }
                else if (ext.Kind == RT_Workspace.Consts.eExternalObject.Symbol)
                {
                    d2 = aSymbols_Target;
                }

                d2?.AddIgnoreDuplicate(ext.Identifier, ext);
            }
        }

        /// <summary>
        /// Orders external objects by kind, then by bounding-rectangle left, top, right and bottom,
        /// then by identifier and extended description in alphanumeric order, then by hash. Two
        /// objects are equal only when all of these are equal.
        /// </summary>
        class ExternalObjectsComparer : Comparer<DMObject>
        {
            public ExternalObjectsComparer()
            {

            }

            public override int Compare(DMObject external1, DMObject external2)
            {
                var ext1 = (ExternalObject)external1;
                var ext2 = (ExternalObject)external2;

                var comparison = ext1.Kind - ext2.Kind;
                if (comparison != 0)
                {
                    return comparison;
                }

                var extBoundingRect1 = ext1.BoundingRectangle;
                var extBoundingRect2 = ext2.BoundingRectangle;

                comparison = extBoundingRect1.Left.CompareTo(extBoundingRect2.Left);
                if (comparison != 0)
                {
                    return comparison;
                }

                comparison = extBoundingRect1.Top.CompareTo(extBoundingRect2.Top);
                if (comparison != 0)
                {
                    return comparison;
                }

                comparison = extBoundingRect1.Right.CompareTo(extBoundingRect2.Right);
                if (comparison != 0)
                {
                    return comparison;
                }

                comparison = extBoundingRect1.Bottom.CompareTo(extBoundingRect2.Bottom);
                if (comparison != 0)
                {
                    return comparison;
                }

                comparison = DXP.Utils.AlphaNumericComparator.Compare(ext1.Identifier, ext2.Identifier);
                if (comparison != 0)
                {
                    return comparison;
                }

                comparison = DXP.Utils.AlphaNumericComparator.Compare(ext1.ExtendedDescription, ext2.ExtendedDescription);
                if (comparison != 0)
                {
                    return comparison;
                }

                return ext1.Hash.CompareTo(ext2.Hash);
            }
        }

        /// <summary>
        /// One location offset, with the number of same-identifier pairs that share it; it starts
        /// at a count of 1.
        /// </summary>
        class DeltaXYCount
        {
            public TPoint DeltaXY;
            public int Count;

            public DeltaXYCount(TPoint aDeltaXY)
            {
                this.DeltaXY = aDeltaXY;
                Count = 1;
            }
        }

        /// <summary>
        /// Ascending by count only, so offsets with equal counts compare equal.
        /// </summary>
        class DeltaXYCount_ByCountComparer : Comparer<DeltaXYCount>
        {
            public override int Compare(DeltaXYCount deltaXYCount1, DeltaXYCount deltaXYCount2)
            {
                return deltaXYCount1.Count.CompareTo(deltaXYCount2.Count);
            }
        }

        /// <summary>
        /// Orders by X and then Y, so two entries compare equal only for the same offset, which the
        /// lookup in AddDeltaXYToList relies on.
        /// </summary>
        class DeltaXYCount_ByXYComparer : Comparer<DeltaXYCount>
        {
            public override int Compare(DeltaXYCount deltaXYCount1, DeltaXYCount deltaXYCount2)
            {
                var comparison = deltaXYCount1.DeltaXY.X.CompareTo(deltaXYCount2.DeltaXY.X);
                if (comparison == 0)
                {
                    comparison = deltaXYCount1.DeltaXY.Y.CompareTo(deltaXYCount2.DeltaXY.Y);
                }
                return comparison;
            }
        }

        /// <summary>
        /// Orders by count, then X, then Y, so equal counts are ordered by their offset.
        /// </summary>
        class DeltaXYCount_Comparer : Comparer<DeltaXYCount>
        {
            public override int Compare(DeltaXYCount deltaXYCount1, DeltaXYCount deltaXYCount2)
            {
                var comparison = deltaXYCount1.Count.CompareTo(deltaXYCount2.Count);
                if (comparison == 0)
                {
                    comparison = deltaXYCount1.DeltaXY.X.CompareTo(deltaXYCount2.DeltaXY.X);
                }
                if (comparison == 0)
                {
                    comparison = deltaXYCount1.DeltaXY.Y.CompareTo(deltaXYCount2.DeltaXY.Y);
                }
                return comparison;
            }
        }
    }
}
