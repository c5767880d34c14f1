/*
 * Base for comparing objects that carry a hash. Each list is reduced to a sequence of hashes, run
 * through a diff object from the Delphi object factory, and the runs outside reported changes
 * become matched pairs with score 100. The diff object is created in PreProcess and released in
 * PostProcess, so Find_PerfectMatches must run between them. A perfect match is plain hash
 * equality, and manual matching does nothing and reports success.
 */
using System;
using DelphiObjects_Interfaces;
using RT_CommonInterfaces;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal abstract class ListPair_PhysicalObjects : DocumentListPair
    {
        /// <summary>
        /// Set only between PreProcess and PostProcess. It is null outside that window.
        /// </summary>
        private IDiff diff;
        
        public ListPair_PhysicalObjects(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aComparator, aTargetList, aReferenceList)
        {
        }

        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            return ((ExternalObject)aTargetObject).Hash == ((ExternalObject)aReferenceObject).Hash;
        }

        /// <summary>
        /// Every matched pair is passed on with no filtering. The subclass decides whether a
        /// difference exists.
        /// </summary>
        protected override void Report_DifferencesInMatchedPairs()
        {
            int count = MatchedPairs.Count;
            for (int index = 0; index < count; index++)
            {
                Report_DifferencesForMatchedPair(MatchedPairs[index]);
            }
        }

        /// <summary>
        /// If either list is empty or the diff does not execute, nothing is populated and the
        /// result lists keep their earlier contents.
        /// </summary>
        protected override void Find_PerfectMatches()
        {
            if (FindLongestCommonSubSequences())
            {
                PopulateResultLists();
            }
        }
        
        public override void PreProcess()
        {
            base.PreProcess();
            IDelphiObjectFactory factory = DelphiServiceConcentrator.Instance.DelphiObjectFactory();
            diff = factory.CreateDiffObject();
        }
        
        public override void PostProcess()
        {
            diff = null;
            base.PostProcess();
        }

        public override bool Perform_ManualMatching()
        { return true; }
        
        /// <summary>
        /// Returns false without calling the diff when either side is empty.
        /// </summary>
        private bool FindLongestCommonSubSequences()
        {
            if (ReferenceList.Count == 0 || TargetList.Count == 0)
            {
                return false;
            }

            IIntegers referenceHashes = BuildHashList(ReferenceList);
            IIntegers targetHashes = BuildHashList(TargetList);
            // The reference hashes go first and the target hashes second. PopulateResultLists
            // reads change x as a reference index and y as a target index.
            return diff.Execute(referenceHashes, targetHashes);
        }
        
        /// <summary>
        /// Walks the changes in order. Items before each change's x are unchanged and paired
        /// one-to-one, and the indices then skip over the change. Example with Kind ckAdd, x=1,
        /// y=1, Range=1 and three reference items: reference 0 is paired with target 0. The target
        /// index jumps to 2, and the tail loop pairs reference 1 with target 2 and reference 2 with
        /// target 3. The unmatched lists are cleared but not filled here.
        /// </summary>
        private void PopulateResultLists()
        {
            MatchedPairs.Clear();
            UnMatchedObjects_Reference.Clear();
            UnMatchedObjects_Target.Clear();

            int referenceIndex = 0;
            int targetIndex = 0;
            int changeCount = diff.ChangeCount();
            for (int index = 0; index < changeCount; index++)
            {
                var changeKind = diff.Changes(index);
                
                while (referenceIndex < changeKind.x)
                {
                    MatchedPairs.Add(new MatchedPair(ReferenceList[referenceIndex], TargetList[targetIndex], 100));
                    ReferenceList[referenceIndex].Used = true;
                    TargetList[targetIndex].Used = true;
                    referenceIndex++;
                    targetIndex++;
                }

                switch (changeKind.Kind)
                {
                    case TChangeKind.ckAdd:
                        // An added range exists only in the target, so only the target index skips
                        // Range items.
                        referenceIndex = changeKind.x;
                        targetIndex = changeKind.y + changeKind.Range;
                        break;
                    case TChangeKind.ckModify:
                        // A modified range is skipped on both sides, so those items stay unpaired.
                        referenceIndex = changeKind.x + changeKind.Range;
                        targetIndex = changeKind.y + changeKind.Range;
                        break;
                    case TChangeKind.ckDelete:
                        // A deleted range exists only in the reference, so only the reference
                        // index moves.
                        referenceIndex = changeKind.x + changeKind.Range;
                        break;
                }
            }
            
            // Reference items after the last change pair with target items in step, as in the
            // unchanged runs.
            for (; referenceIndex < ReferenceList.Count; referenceIndex++)
            {
                MatchedPairs.Add(new MatchedPair(ReferenceList[referenceIndex], TargetList[targetIndex], 100));
                ReferenceList[referenceIndex].Used = true;
                TargetList[targetIndex].Used = true;
                targetIndex++;
            }

        }

        /// <summary>
        /// The hashes keep list order, so the diff's indices map straight back to list positions.
        /// </summary>
        private IIntegers BuildHashList(DMObjectList aObjects)
        {
            int count = aObjects.Count;
            IIntegers resultList = diff.CreateIntArray();
            for (int i = 0; i < count; i++)
            {
                resultList.Add(((ExternalObject)aObjects[i]).Hash);
            }

            return resultList;
        }
    }
}
