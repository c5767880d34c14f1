/*
 * Wraps a native list of tunable segments, giving indexed access to TunableSegment wrappers plus
 * commit, cancel, reset and add-from-primitive operations. Indexing is offered twice: directly on
 * the list, and through the Segments property, which returns the list itself as its nested
 * _Segments interface. Both paths use the same private get and set helpers. Only the Board
 * constructor initialises the native object after creating it.
 */
using IItemFuncMethod = AbstractContainer_intf.IItemFuncMethod;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class TunableSegmentList : AbstractTunableSegmentList, TunableSegmentList._Segments
    {
        public TunableSegmentList(Board aBoard) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aBoard == null ? null : aBoard.Implementation);
        }
        public TunableSegmentList() : base(false, false)
        {
            InvokeCreateImplementation();
        }
        protected TunableSegmentList(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal static TunableSegmentList CreateDefault()
        {
          return new TunableSegmentList(false, false);
        }
        /// <summary>
        /// The index passes through unchecked, and the native segment at that index is wrapped as a
        /// TunableSegment.
        /// </summary>
        private TunableSegment GetProperty_TunableSegment(int idx)
        {
          return BaseWrapper.GetManagedWrapper<TunableSegment>(Implementation.GetProperty_TunableSegment(idx));
        }
        private void SetProperty_TunableSegment(int idx, TunableSegment aValue)
        {
          Implementation.SetProperty_TunableSegment(idx, aValue == null ? null : aValue.Implementation);
        }
        private int GetProperty_ReplacementSegmentlength()
        {
          return Implementation.GetProperty_ReplacementSegmentlength();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() 
        {
            implementation = NativeImplementationFactory.Instance.CreateTunableSegmentListImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        /// <summary>
        /// Takes the accordion list container, unlike CancelChanges, which takes nothing.
        /// </summary>
        public void CommitChanges(Container aAccordionList)
        {
            Implementation.CommitChanges(aAccordionList == null ? null : aAccordionList.Implementation);
        }
        public void CancelChanges()
        {
            Implementation.CancelChanges();
        }
        public void AddFromPrimitive(Primitive p)
        {
            Implementation.AddFromPrimitive(p == null ? null : p.Implementation);
        }
        public void Reset()
        {
            Implementation.Reset();
        }

        /// <summary>
        /// Returns this as a _Segments, so list.Segments[2] and list[2] both call
        /// GetProperty_TunableSegment(2) and read the same native slot.
        /// </summary>
        public TunableSegmentList._Segments Segments
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// An explicit interface implementation, reachable only through a _Segments reference such
        /// as the one Segments returns.
        /// </summary>
        TunableSegment TunableSegmentList._Segments.this[int idx]
        {
            get
            {
                return GetProperty_TunableSegment(idx);
            }
            set
            {
                SetProperty_TunableSegment(idx, value);
            }
        }

        public TunableSegment this[int idx]
        {
            get
            {
                return GetProperty_TunableSegment(idx);
            }
            set
            {
                SetProperty_TunableSegment(idx, value);
            }
        }

        public int ReplacementSegmentLength
        {
            get
            {
                return GetProperty_ReplacementSegmentlength();
            }
        }

        /// <summary>
        /// Shadows the base Implementation with the segment-list interface. The cast throws
        /// InvalidCastException if the stored object does not implement it.
        /// </summary>
        internal new AccordionTunableObject_intf.ITunableSegmentListImplementation Implementation
        {
            get
            {
                return (AccordionTunableObject_intf.ITunableSegmentListImplementation)implementation;
            }
        }

        /// <summary>
        /// Declares just the indexer that Segments exposes, and TunableSegmentList implements it
        /// explicitly.
        /// </summary>
        public interface _Segments
        {
            TunableSegment this[int idx]
            {
                get;
                set;
            }
        }
    }
}
