/*
 * Base for comparators that pair source objects with destination objects and turn what differs
 * into modifications. CompareAndCreateModifications runs a greedy matching pass over the two
 * lists, gives subclasses a hook to react to the matched pairs, then joins the source-side
 * modifications with the destination-side ones. The IsMatched flags on the shared comparison
 * objects and the MatchedObjectsPairs list are the state that links these steps, so subclasses
 * read them only after matching has run.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Synchronization.Modifications.System;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Comparators.System
{
    public abstract class SdmComparator
    {
        protected IDocument SrcDocument { get; }
        protected IDocument DstDocument { get; }

        public IReadOnlyList<ComparisonObject> SrcObjects { get; }

        public IReadOnlyList<ComparisonObject> DstObjects { get; }

        public List<MatchedComparisonObjectsPair> MatchedObjectsPairs { get; }
        public IEnumerable<ComparisonObject> UnmatchedSrcObjects => SrcObjects.Where(srcObj => !srcObj.IsMatched);

        public IEnumerable<ComparisonObject> UnmatchedDstObjects => DstObjects.Where(dstObj => !dstObj.IsMatched);

        protected SdmComparator(IDocument srcDocument, IDocument dstDocument, IReadOnlyList<ComparisonObject> srcObjects, IReadOnlyList<ComparisonObject> dstObjects)
        {
            SrcDocument = srcDocument;
            DstDocument = dstDocument;
            SrcObjects = srcObjects;
            DstObjects = dstObjects;
            MatchedObjectsPairs = new List<MatchedComparisonObjectsPair>();
        }

        public virtual IEnumerable<SdmModification> CompareAndCreateModifications()
        {
            MatchObjects();
            AfterMatchingObjects();
            // Concat is lazy, and the subclasses shown here build their sequences as iterators, so
            // their bodies run only when the caller enumerates the result; by then the two calls
            // above have already filled the flags and pairs.
            return CreateModificationsForUnmatchedSrcObjects().Concat(CreateModificationsForUnmatchedDstObjects());
        }

        private void MatchObjects()
        {
            // Greedy first-fit: each source takes the first still-unmatched destination that
            // DoesObjectsMatch accepts, and the break keeps it to one partner. For example, if
            // source A matches destinations X and Y, A pairs with X and Y stays free for later
            // sources; objects flagged before this call are skipped.
            foreach (var srcObj in SrcObjects.Where(srcObj => !srcObj.IsMatched))
            {
                foreach (var dstObj in DstObjects.Where(dstObj => !dstObj.IsMatched))
                {
                    if (DoesObjectsMatch(srcObj, dstObj))
                    {
                        srcObj.IsMatched = true;
                        dstObj.IsMatched = true;
                        MatchedObjectsPairs.Add(new MatchedComparisonObjectsPair(srcObj, dstObj));
                        break;
                    }
                }
            }
        }

        protected abstract bool DoesObjectsMatch(ComparisonObject srcObject, ComparisonObject dstObject);

        protected abstract IEnumerable<SdmModification> CreateModificationsForUnmatchedSrcObjects();

        protected abstract IEnumerable<SdmModification> CreateModificationsForUnmatchedDstObjects();

        /// <summary>
        /// Runs after matching and before any modification sequence is built; the base version does
        /// nothing.
        /// </summary>
        protected virtual void AfterMatchingObjects() {}
    }
}
