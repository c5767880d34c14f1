/*
 * Forwards a tunable diff-pair segment's operations to its native implementation. These cover
 * building legs from outlines, registering accordions with a board, placing result primitives into
 * containers, and reporting lengths and bounds. The class is abstract and defines no
 * CreateImplementation, so its constructors rely on the override of the concrete class being
 * built.
 */
using IItemFuncMethod = AbstractContainer_intf.IItemFuncMethod;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public abstract class TunableDiffSegment : AbstractTunableSegment
    {
        /// <summary>
        /// Owner-aware construction: both the owner list and the original segment are unwrapped,
        /// with null staying null, and passed to the diff-segment initialiser.
        /// </summary>
        public TunableDiffSegment(TunableDiffSegmentList aOwner, Primitive aOriginalSegment) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_ITunableDiffSegmentImplementation(aOwner == null ? null : aOwner.Implementation, aOriginalSegment == null ? null : aOriginalSegment.Implementation);
        }
        /// <summary>
        /// Uses the general InitAfterCreation with only the original segment and no owner list.
        /// </summary>
        public TunableDiffSegment(Primitive aOriginalSegment) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aOriginalSegment == null ? null : aOriginalSegment.Implementation);
        }
        /// <summary>
        /// Only creates the native object; no initialiser runs.
        /// </summary>
        public TunableDiffSegment() : base(false, false)
        {
            InvokeCreateImplementation();
        }
        protected TunableDiffSegment(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        private RT_PCB.TCoordPointWrapper GetProperty_TuneStartPnt()
        {
          return Implementation.GetProperty_TuneStartPnt();
        }
        public void SetLegsFromOutlines(Container aOutlines)
        {
            Implementation.SetLegsFromOutlines(aOutlines == null ? null : aOutlines.Implementation);
        }
        public bool RegisterAccordionsWithBoard(Board aBoard, Container aAccordionList)
        {
          return Implementation.RegisterAccordionsWithBoard(aBoard == null ? null : aBoard.Implementation, aAccordionList == null ? null : aAccordionList.Implementation);
        }
        /// <summary>
        /// The three wrappers are unwrapped separately, so any of them may be null on this side.
        /// </summary>
        public void PlacePrimitivesToContainer(Container aContainer, Container aRedudantSegments, Net aNet)
        {
            Implementation.PlacePrimitivesToContainer(aContainer == null ? null : aContainer.Implementation, aRedudantSegments == null ? null : aRedudantSegments.Implementation, aNet == null ? null : aNet.Implementation);
        }
        public int ReplacementSegmentLength()
        {
          return Implementation.ReplacementSegmentLength();
        }
        public int OriginalLength()
        {
          return Implementation.OriginalLength();
        }
        /// <summary>
        /// These are ref parameters, so callers must assign all four before the call, and whatever
        /// the native method writes to them is visible afterwards.
        /// </summary>
        public void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            Implementation.GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
        }

        public RT_PCB.TCoordPointWrapper TuneStartPnt
        {
            get
            {
                return GetProperty_TuneStartPnt();
            }
        }

        internal new AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentImplementation Implementation
        {
            get
            {
                return (AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentImplementation)implementation;
            }
        }
    }
}
