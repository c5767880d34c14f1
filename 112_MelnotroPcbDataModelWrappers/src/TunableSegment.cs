/*
 * Forwards single-net tunable segment operations to native code through an abstract base and one
 * concrete track segment. TunableTrackSegment supplies the native object through the factory and
 * chains to the base class's do-nothing constructor. The native object is therefore created once,
 * in its own constructor, and initialised from the original segment when one is given.
 */
using IItemFuncMethod = AbstractContainer_intf.IItemFuncMethod;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public abstract class TunableSegment : AbstractTunableSegment
    {
        /// <summary>
        /// The original segment is unwrapped, with null staying null, before native initialisation.
        /// </summary>
        public TunableSegment(Primitive aOriginalSegment) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aOriginalSegment == null ? null : aOriginalSegment.Implementation);
        }
        public TunableSegment() : base(false, false)
        {
            InvokeCreateImplementation();
        }
        protected TunableSegment(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        public bool RegisterAccordionsWithBoard(Board aBoard, Container aAccordionList)
        {
          return Implementation.RegisterAccordionsWithBoard(aBoard == null ? null : aBoard.Implementation, aAccordionList == null ? null : aAccordionList.Implementation);
        }
        public int ReplacementSegmentLength()
        {
          return Implementation.ReplacementSegmentLength();
        }
        public void FixAccordions()
        {
            Implementation.FixAccordions();
        }
        /// <summary>
        /// Same ref-based rectangle read as in TunableDiffSegment: the four values must be assigned
        /// before the call and carry back what the native side writes.
        /// </summary>
        public void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            Implementation.GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
        }

        internal new AccordionTunableObject_intf.ITunableSegmentImplementation Implementation
        {
            get
            {
                return (AccordionTunableObject_intf.ITunableSegmentImplementation)implementation;
            }
        }
    }

    public class TunableTrackSegment : TunableSegment
    {
        public TunableTrackSegment(Primitive aOriginalSegment) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aOriginalSegment == null ? null : aOriginalSegment.Implementation);
        }
        /// <summary>
        /// Creation only; no initialiser runs with this constructor.
        /// </summary>
        public TunableTrackSegment() : base(false, false)
        {
            InvokeCreateImplementation();
        }
        protected TunableTrackSegment(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        /// <summary>
        /// Returns a wrapper whose constructor created no native object.
        /// </summary>
        internal static TunableTrackSegment CreateDefault()
        {
          return new TunableTrackSegment(false, false);
        }
        /// <summary>
        /// Stores the native track segment in the inherited field and links it back to this wrapper
        /// before returning it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() 
        {
            implementation = NativeImplementationFactory.Instance.CreateTunableTrackSegmentImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Shadows TunableSegment's Implementation again, this time with the track-segment
        /// interface. The cast throws InvalidCastException if the stored object does not implement
        /// it.
        /// </summary>
        internal new AccordionTunableObject_intf.ITunableTrackSegmentImplementation Implementation
        {
            get
            {
                return (AccordionTunableObject_intf.ITunableTrackSegmentImplementation)implementation;
            }
        }
    }
}
