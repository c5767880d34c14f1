/*
 * Matches a reference list and a target list of hierarchical hashed objects, then turns the result
 * into difference objects. Run calls PreProcess, then PerformMatchingProcess, then PostProcess.
 * PerformMatchingProcess first pairs objects that a layered comparer finds equal, giving them
 * score 100. It then lets subclasses prepare the objects left over, runs the partial and unmatched
 * passes, and finally builds a child list pair for each partially matched pair. Each object's Used
 * flag is the state all passes share, and MatchListsBy skips any object with Used set.
 * ProcessDifferences later walks the pairs and unmatched objects and nests child differences under
 * their parent's difference.
 */
using RT_Workspace;
using Differences.Interfaces;
using Comparators.Interfaces;
using System.Collections.Generic;
using static DXP.Utils;
using Differences;
using static DXP.StringUtils;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Base for the hierarchy-aware list pairs; DoCreateListPair and DoCreateDifferenceObject
    /// return null here, so child matching and difference creation only happen in subclasses that
    /// override them.
    /// </summary>
    internal class ListPair_HierarchicalObjects : ListPair_PhysicalObjects
    {

        // A comparer used for Hashed Object matching
        IComparer<DMObject> comparer;
        #region Constructor and Destructor

        public ListPair_HierarchicalObjects(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetObjects, DMObjectList aReferenceObjects)
          : base(aDocumentComparator, aTargetObjects, aReferenceObjects)
        {
            // Stays null until MatchListsBy sets it.
            comparer = null;
        }
        #endregion Constructor and Destructor

        #region Public Interfaces
        /// <summary>
        /// Matched pairs raise no per-pair report here; differences for this hierarchy come from
        /// ProcessDifferences instead.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            return;
        }

        /// <summary>
        /// Always returns true; the outcome is left in MatchedPairs and the two unmatched lists.
        /// </summary>
        public override bool Run()
        {
            PreProcess();
            PerformMatchingProcess();
            PostProcess();
            return true;
        }
        #endregion Public Interfaces

        #region Protected Interfaces
        protected override void Find_PerfectMatches()
        {
            // Compare Hash_Total Values
            IComparer<DMObject> aComparer = new HashedObjectsBy_Hash_TotalComparer();
            // Pairs only objects the comparer reports as equal and gives them the full score of
            // 100, so Find_MatchesForChildren later skips these pairs because their score is not
            // below 100.
            MatchListsBy(aComparer, MatchedPairs, ReferenceList, TargetList, 100);
        }

        /// <summary>
        /// True only when every field the comparer checks is equal, so ProcessDifferences creates
        /// no difference object for such a pair.
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            IComparer<DMObject> aComparer = new HashedObjectsBy_Hash_TotalComparer();

            return aComparer.Compare(aTargetObject, aReferenceObject) == 0;
        }

        protected override MatchedPair DoCreateMatchedPair(DMObject aReferenceObject, DMObject aTargetObject, double aMatchingScore, ListPair aListPair)
        {
            // Wraps each pair in a HierarchicalMatchedPair so Find_MatchesForChildren can attach a
            // child list pair and ProcessDifferences can follow it.
            return new HierarchicalMatchedPair(aReferenceObject, aTargetObject, aMatchingScore);
        }

        protected void PerformMatchingProcess()
        {
            // Clears earlier results so pairs and unmatched objects from a previous run are not
            // carried over.
            MatchedPairs.Clear();
            UnMatchedObjects_Reference.Clear();
            UnMatchedObjects_Target.Clear();

            Find_PerfectMatches();

            // Runs after perfect matching, so a subclass only needs to prepare objects that are
            // still unused.
            PrepareObjectsForPartialMatch();

            Find_PartialMatches();

            Find_UnMatchedTargetObjects();

            Find_UnMatchedReferenceObjects();

            // Runs last so it sees the partial pairs created by the passes above.
            Find_MatchesForChildren();
        }

        /// <summary>
        /// Orders hashed objects by bounding-rectangle Left, Top, Right and Bottom, then Kind,
        /// contained-object count, Identifier and Description, and last Hash_Total. The first
        /// non-zero step decides, so the result is 0 only when every one of these is equal. Null
        /// sorts before any object and two nulls are equal. A non-null argument that is not a
        /// HashedObject makes the cast throw.
        /// </summary>
        private class HashedObjectsBy_Hash_TotalComparer : Comparer<DMObject>
        {
            public override int Compare(DMObject aObject1, DMObject aObject2)
            {
                HashedObject hashedObject1 = (HashedObject)aObject1;
                HashedObject hashedObject2 = (HashedObject)aObject2;

                if (hashedObject1 == null && hashedObject2 == null)
                    return 0;
                if (hashedObject1 == null)
                    return -1;
                if (hashedObject2 == null)
                    return 1;

                var boundingRectangle1 = hashedObject1.BoundingRectangle;
                var boundingRectangle2 = hashedObject2.BoundingRectangle;

                int anResult = boundingRectangle1.Left.CompareTo(boundingRectangle2.Left);

                if (anResult != 0)
                    return anResult;

                anResult = boundingRectangle1.Top.CompareTo(boundingRectangle2.Top);

                if (anResult != 0)
                    return anResult;

                anResult = boundingRectangle1.Right.CompareTo(boundingRectangle2.Right);

                if (anResult != 0)
                    return anResult;

                anResult = boundingRectangle1.Bottom.CompareTo(boundingRectangle2.Bottom);

                if (anResult != 0)
                    return anResult;

                anResult = CompareHashedObjectFields(hashedObject1, hashedObject2);

                if (anResult != 0)
                    return anResult;

                return hashedObject1.Hash_Total.CompareTo(hashedObject2.Hash_Total);
            }

            /// <summary>
            /// Example: two objects with the same Kind but 3 versus 5 contained objects return a
            /// negative value at the count step, and their Identifier is never compared.
            /// </summary>
            private int CompareHashedObjectFields(HashedObject aObject1, HashedObject aObject2)
            {
                // Compare ObjectKind
                int anResult = aObject1.Kind.CompareTo(aObject2.Kind);

                if (anResult != 0)
                    return anResult;

                anResult = aObject1.ContainedObjects.Count.CompareTo(aObject2.ContainedObjects.Count);

                if (anResult != 0)
                    return anResult;

                anResult = AlphaNumericComparator.Compare(aObject1.Identifier, aObject2.Identifier);

                if (anResult != 0)
                    return anResult;

                return AlphaNumericComparator.Compare(aObject1.Description, aObject2.Description);
            }
        }

        protected virtual void PrepareObjectsForPartialMatch()
        {
        }

        protected void Find_MatchesForChildren()
        {
            // The count is taken before the loop, so only pairs that exist when this pass starts
            // are visited.
            for (int anI = MatchedPairs.Count, anJ = 0; anJ < anI; anJ++)
            {
                HierarchicalMatchedPair matchedPair = MatchedPairs[anJ] as HierarchicalMatchedPair;

                // Only partial matches (score below 100) with both sides present and no child list
                // pair yet are expanded; the ListPair check keeps a repeated call from rebuilding
                // children that already have one.
                if (matchedPair != null && matchedPair.GetMatchingScore() < 100 && matchedPair.ReferenceObject != null && matchedPair.TargetObject != null && matchedPair.ListPair == null)
                {
                    HashedObject referenceObject = (HashedObject)matchedPair.ReferenceObject;
                    HashedObject targetObject = (HashedObject)matchedPair.TargetObject;

                    DMObjectList referenceChildren = new DMObjectList(ReferenceDocument);
                    DMObjectList targetChildren = new DMObjectList(TargetDocument);

                    GetAllChildren(referenceObject, referenceChildren);
                    GetAllChildren(targetObject, targetChildren);

                    // The factory returns null in this class, so whether children get matched in
                    // turn is decided by the subclass that overrides it.
                    IListPair aListPair = DoCreateListPair(DocumentComparator, targetChildren, referenceChildren);

                    if (aListPair != null)
                    {
                        aListPair.RunExt();
                    }

                    matchedPair.ListPair = aListPair;
                }
            }
        }

        /// <summary>
        /// Appends only objects whose Used flag is false, in source order; the destination list is
        /// not cleared first.
        /// </summary>
        protected void GetUnusedObjectsOnly(DMObjectList aSourceList, DMObjectList aDestinationList)
        {
            for (int aJ = aSourceList.Count, aK = 0; aK < aJ; aK++)
            {
                DMObject dmObject = aSourceList[aK];

                if (!dmObject.Used)
                {
                    aDestinationList.Add(dmObject);
                }
            }
        }

        /// <summary>
        /// Goes through the unused reference objects in order. For each, it takes one unused target
        /// object that the comparer calls equal, records a pair with aScoreToUse and marks both
        /// Used. Example: references R1 and R2 both equal to a single target T give one pair, R1
        /// with T, because T is already Used when R2 is tried, and R2 stays unused.
        /// </summary>
        protected void MatchListsBy(IComparer<DMObject> aComparer, List<MatchedPair> aMatchedPairs, DMObjectList aReferenceList, DMObjectList aTargetList, double aScoreToUse)
        {
            // Stored in the shared field because FindUnusedConnective reads the comparer from
            // there rather than taking it as an argument, so FindUnusedConnective must only be
            // called after this assignment.
            comparer = aComparer;

            DMObjectList pairUnMatchedObjects_Reference = new DMObjectList(ReferenceDocument);
            DMObjectList pairUnMatchedObjects_Target = new DMObjectList(TargetDocument);


            GetUnusedObjectsOnly(aReferenceList, pairUnMatchedObjects_Reference);
            GetUnusedObjectsOnly(aTargetList, pairUnMatchedObjects_Target);

            int anIndex;

            // With no unused targets there is nothing to match and no pairs are added.
            if (pairUnMatchedObjects_Target.Count > 0)
            {
                //miss matched pairs only 
                int anCount = pairUnMatchedObjects_Reference.Count;

                for (int anIndex_Reference = 0; anIndex_Reference < anCount; anIndex_Reference++)
                {
                    DMObject referenceObject = pairUnMatchedObjects_Reference[anIndex_Reference];

                    if (FindUnusedConnective(referenceObject, pairUnMatchedObjects_Target, out anIndex) == true)
                    {
                        DMObject targetObject = pairUnMatchedObjects_Target[anIndex];
                        aMatchedPairs.Add(DoCreateMatchedPair(referenceObject, targetObject, aScoreToUse, this));

                        referenceObject.Used = true;
                        targetObject.Used = true;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first entry equal to aTestObject and returns it if it is unused. If it is
        /// Used, the method scans forward and then backward through neighbouring entries while they
        /// still compare equal, and returns the first unused one. Only the contiguous run around
        /// the first hit is searched. Returns false when no entry is equal or the whole run is
        /// Used.
        /// </summary>
        protected bool FindUnusedConnective(DMObject aTestObject, DMObjectList aSearchList, out int aFoundIndex)
        {
            aFoundIndex = aSearchList.FindIndex((DMObject x) => { return comparer.Compare(x, aTestObject) == 0; });

            if (aFoundIndex < 0)
                return false;

            DMObject foundConnective = aSearchList[aFoundIndex];

            if (!foundConnective.Used)
                return true;

            bool anIsFound = false;

            for (int aTestIndex = aSearchList.Count, anIndex = aFoundIndex + 1; anIndex < aTestIndex; anIndex++)
            {
                foundConnective = aSearchList[anIndex];

                if (comparer.Compare(aTestObject, foundConnective) != 0)
                {
                    break;
                }

                if (!foundConnective.Used)
                {
                    anIsFound = true;
                    aFoundIndex = anIndex;
                    break;
                }
            }

            if (anIsFound)
                return anIsFound;

            for (int anIndex = aFoundIndex - 1; anIndex >= 0; anIndex--)
            {
                foundConnective = aSearchList[anIndex];

                if (comparer.Compare(aTestObject, foundConnective) != 0)
                {
                    break;
                }

                if (!foundConnective.Used)
                {
                    anIsFound = true;
                    aFoundIndex = anIndex;
                    break;
                }
            }

            return anIsFound;
        }

        /// <summary>
        /// Copies only the direct contained objects into the list; their own children are not
        /// added.
        /// </summary>
        protected void GetAllChildren(HashedObject aHashedObject, DMObjectList aChildrenList)
        {
            int aCount = aHashedObject.ContainedObjects.Count;

            for (int aIndex = 0; aIndex < aCount; aIndex++)
            {
                aChildrenList.Add(aHashedObject.ContainedObjects[aIndex]);
            }
        }

        /// <summary>
        /// Returns null here, so Find_MatchesForChildren builds no child matching unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual IListPair DoCreateListPair(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetObjects, DMObjectList aReferenceObjects)
        {
            return null;
        }

        /// <summary>
        /// Returns null here, so ProcessDifferences reports nothing for imperfect pairs and does
        /// not recurse unless a subclass overrides this.
        /// </summary>
        protected virtual IDifference_HierarchicalObject DoCreateDifferenceObject(IDifference_HierarchicalObject aOwnerDifference, MatchedPair aMatchedPair)
        {
            return null;
        }


        /// <summary>
        /// Scores how many direct children of the two objects pair up under the hashed comparer:
        /// twice the number of pairs divided by the total child count, or 1 when neither has
        /// children. The result lies between 0 and 1. Example: 4 reference and 2 target children
        /// with 2 pairs give 2 × 2 / 6 ≈ 0.67.
        /// </summary>
        protected double GetSimilarityScore_Content(DMObject aReferenceObject, DMObject aTargetObject)
        {
            // Get child objects
            HashedObject referenceObject = (HashedObject)aReferenceObject;
            HashedObject targetObject = (HashedObject)aTargetObject;
            if (referenceObject == null || targetObject == null)
                return 0;

            DMObjectList referenceChildren = new DMObjectList(ReferenceDocument);
            DMObjectList targetChildren = new DMObjectList(TargetDocument);

            GetAllChildren(referenceObject, referenceChildren);
            GetAllChildren(targetObject, targetChildren);

            List<bool> referenceChildrenUsedState = new List<bool>(referenceChildren.Count);
            List<bool> targetChildrenUsedState = new List<bool>(targetChildren.Count);

            // The children's Used flags are saved and cleared so earlier matching does not hide
            // them here, then restored below so scoring leaves their matching state unchanged.
            BackupAndResetUsedState(referenceChildren, referenceChildrenUsedState);
            BackupAndResetUsedState(targetChildren, targetChildrenUsedState);

            List<MatchedPair> childrenMatchedPairs = new List<MatchedPair>();

            // This call also replaces the shared comparer field with a new instance of the same
            // comparer type.
            MatchListsBy(new HashedObjectsBy_Hash_TotalComparer(), childrenMatchedPairs, referenceChildren, targetChildren, 100);

            double aResult = 0;

            if (referenceChildren.Count + targetChildren.Count == 0)
            {
                aResult = 1;
            }
            else
            {
                aResult = 2.0 * childrenMatchedPairs.Count / (referenceChildren.Count + targetChildren.Count);
            }

            RestoreUsedState(referenceChildren, referenceChildrenUsedState);
            RestoreUsedState(targetChildren, targetChildrenUsedState);

            return aResult;
        }

        /// <summary>
        /// Appends each flag in list order; RestoreUsedState reads them back by index, so the same
        /// list, unchanged in order and count, must be passed to both.
        /// </summary>
        protected void BackupAndResetUsedState(DMObjectList aConnectiveList, List<bool> aUsedStates)
        {
            int aCount = aConnectiveList.Count;

            for (int i = 0; i < aCount; i++)
            {
                DMObject component = aConnectiveList[i];

                aUsedStates.Add(component.Used);
                component.Used = false;
            }
        }

        protected void RestoreUsedState(DMObjectList aConnectiveList, List<bool> aUsedStates)
        {
            int aCount = aConnectiveList.Count;

            for (int i = 0; i < aCount; i++)
            {
                aConnectiveList[i].Used = aUsedStates[i];
            }
        }

        /// <summary>
        /// Works in three passes. First, each imperfect matched pair gets a difference object, and
        /// its child list pair is processed with that object as owner, which builds a nested
        /// difference tree. Then each unmatched reference object and each unmatched target object
        /// is reported as an extra object. These go at top level when aOwnerDifference is null and
        /// under the owner otherwise.
        /// </summary>
        protected void ProcessDifferences(IDifference_HierarchicalObject aOwnerDifference)
        {
            {
                int anI = MatchedPairs.Count;

                for (int anJ = 0; anJ < anI; anJ++)
                {
                    MatchedPair aMatchedPair = MatchedPairs[anJ];
                    // Pairs that are equal under the hashed comparer produce no difference, and
                    // neither does their child hierarchy.
                    if (!ObjectsPerfectMatch(aMatchedPair.TargetObject, aMatchedPair.ReferenceObject))
                    {
                        IDifference_HierarchicalObject aDifferenceObject = DoCreateDifferenceObject(aOwnerDifference, aMatchedPair);

                        // The null-conditional call skips pairs whose child list pair was never
                        // built; a child list pair that is not a ListPair_HierarchicalObjects
                        // makes the cast throw.
                        if (aDifferenceObject != null && aMatchedPair is HierarchicalMatchedPair)
                        {
                            ((ListPair_HierarchicalObjects)((HierarchicalMatchedPair)aMatchedPair).ListPair)?.ProcessDifferences(aDifferenceObject);
                        }
                    }
                }
            }

            {
                int anI = UnMatchedObjects_Reference.Count;

                for (int anJ = 0; anJ < anI; anJ++)
                {
                    DMObject aDmObject = UnMatchedObjects_Reference[anJ];

                    if (aOwnerDifference == null)
                    {
                        // The object goes in the reference slot with the target slot null, marking
                        // it as present only in the reference.
                        CreateDifferenceObject_ExtraObject(aDmObject.OwnerDocument, aDmObject, null);
                    }
                    else
                    {
                        DifferenceManager.CreateDifferenceObject_ExtraObject_2(aOwnerDifference, aDmObject.OwnerDocument?.DocumentIntf,
                                                                              ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf, aDmObject?.ObjectIntf, null);
                    }
                }
            }

            {
                int anI = UnMatchedObjects_Target.Count;

                for (int anJ = 0; anJ < anI; anJ++)
                {
                    DMObject aDmObject = UnMatchedObjects_Target[anJ];
                    if (aOwnerDifference == null)
                    {
                        // The object goes in the target slot with the reference slot null, marking
                        // it as present only in the target.
                        CreateDifferenceObject_ExtraObject(aDmObject.OwnerDocument, null, aDmObject);
                    }
                    else
                    {
                        DifferenceManager.CreateDifferenceObject_ExtraObject_2(aOwnerDifference, aDmObject.OwnerDocument?.DocumentIntf,
                                                                              ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf, null, aDmObject?.ObjectIntf);
                    }
                }
            }
        }
        #endregion Protected Interfaces
    }
}
