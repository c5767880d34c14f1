/*
 * Exposes per-category board counts held in a native counter implementation: holes, pads, vias,
 * components, strings, classes, and horizontal and vertical tracks per layer. Update methods take
 * a primitive and sometimes a signed increment. The wrapper keeps no counts itself. Every member
 * forwards to Implementation, passing a primitive's own implementation rather than the primitive
 * wrapper. HoleCount, PadCount, ViaCount and ComponentCount each return this instance typed as a
 * nested interface. That interface's indexer is implemented explicitly and maps to the matching
 * Get method. Only the parameterless constructor creates and initializes the native
 * implementation.
 */
using System;
using System.Text.Json;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Pcb.DataModel.Wrappers;

using PrimitiveCounterDefs;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PrimitiveCounter : BaseWrapper, PrimitiveCounter._HoleCount, PrimitiveCounter._PadCount, PrimitiveCounter._ViaCount, PrimitiveCounter._ComponentCount
    {
        public PrimitiveCounter() : base(false, false)
        {
            // The implementation must exist before InitAfterCreation, since Implementation just
            // casts the stored field.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        /// <summary>
        /// Neither flag is read, and no implementation is created. CreateDefault relies on this to
        /// produce an uninitialized instance.
        /// </summary>
        protected PrimitiveCounter(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal static PrimitiveCounter CreateDefault()
        {
            return new PrimitiveCounter(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The native factory is called with a zero handle. The result is stored in the
            // inherited field and linked back to this wrapper before it is returned.
            implementation = NativeImplementationFactory.Instance.CreatePrimitiveCounterImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        // API for the Board.
        public void Update(Primitive primitive)
        {
            // The primitive's implementation is forwarded, not the wrapper. Because of `?.`, a
            // null primitive is passed on as null instead of throwing in this method.
            Implementation.Update(primitive?.Implementation);
        }

        public uint GetObjectCount(RT_PCB.TObjectId objectId)
        {
            return Implementation.GetObjectCount(objectId);
        }

        public uint GetCount(RT_PCB.TObjectSet objectSet)
        {
            return Implementation.GetCount(objectSet);
        }

        public void IncrementHoleCount(RT_PCB.TExtendedHoleType holeType)
        {
            Implementation.IncrementHoleCount(holeType);
        }

        public void DecrementHoleCount(RT_PCB.TExtendedHoleType holeType)
        {
            Implementation.DecrementHoleCount(holeType);
        }

        public uint GetHoleCount(RT_PCB.TExtendedHoleType holeType)
        {
            return Implementation.GetHoleCount(holeType);
        }

        public uint GetStringCount()
        {
            return Implementation.GetStringCount();
        }

        public int HorizontalTrackCount(RT_PCB.TV7_LayerWrapper layer)
        {
            return Implementation.HorizontalTrackCount(layer);
        }

        public int VerticalTrackCount(RT_PCB.TV7_LayerWrapper layer)
        {
            return Implementation.VerticalTrackCount(layer);
        }

        public uint GetClassCount(RT_PCB.TClassMemberKind memberKind)
        {
            return Implementation.GetClassCount(memberKind);
        }
        //For a Pad count and via count, we need to provide access to the composite structures.
        public uint GetPadCount(TPadClassifyType padType)
        {
            // The pad type comes from a classification enum, not an object id. This makes the pad
            // count a separate breakdown from GetObjectCount.
            return Implementation.GetPadCount(padType);
        }

        public uint GetViaCount(RT_PCB.TViaType viaType)
        {
            return Implementation.GetViaCount(viaType);
        }

        public uint GetComponentCount(TCompClassifyType classifyType)
        {
            return Implementation.GetComponentCount(classifyType);
        }

        public uint GetProperty_FHoleStateIDDirect()
        {
            return Implementation.GetProperty_FHoleStateIDDirect();
        }

        public void UpdateViaCount(Primitive primitive, int increment)
        {
            // The increment is a signed int, so the parameter type allows adjustments in either
            // direction. The primitive is forwarded the same way as in Update.
            Implementation.UpdateViaCount(primitive?.Implementation, increment);
        }

        public void UpdatePadCount(Primitive primitive, int increment)
        {
            Implementation.UpdatePadCount(primitive?.Implementation, increment);
        }

        public void UpdateComponentsInfo(Primitive primitive, int increment, bool checkPads)
        {
            // checkPads is passed through unchanged to the implementation along with the signed
            // increment.
            Implementation.UpdateComponentsInfo(primitive?.Implementation, increment, checkPads);
        }

        public void BumpHoleStateID()
        {
            Implementation.BumpHoleStateID();
        }

        /// <summary>
        /// No. of holes.
        /// </summary>
        public PrimitiveCounter._HoleCount HoleCount
        {
            get
            {
                // Returns the same object, so no separate collection is allocated. For example,
                // counter.HoleCount[t] goes through the explicit indexer to GetHoleCount(t) and
                // then to Implementation.GetHoleCount(t).
                return this;
            }
        }
        /// <summary>
        /// Because this is an explicit interface implementation, the indexer is reachable only
        /// through a _HoleCount reference, such as the one HoleCount returns. It does not appear as
        /// a public indexer on the class.
        /// </summary>
        uint PrimitiveCounter._HoleCount.this[RT_PCB.TExtendedHoleType holeType]
        {
            get
            {
                return GetHoleCount(holeType);
            }
        }

        public uint StringCount
        {
            get
            {
                return GetStringCount();
            }
        }

        public PrimitiveCounter._PadCount PadCount
        {
            get
            {
                // The same pattern as HoleCount: counter.PadCount[p] resolves to GetPadCount(p).
                return this;
            }
        }
        uint PrimitiveCounter._PadCount.this[TPadClassifyType padType]
        {
            get
            {
                return GetPadCount(padType);
            }
        }

        public PrimitiveCounter._ViaCount ViaCount
        {
            get
            {
                return this;
            }
        }
        uint PrimitiveCounter._ViaCount.this[RT_PCB.TViaType viaType]
        {
            get
            {
                return GetViaCount(viaType);
            }
        }

        public PrimitiveCounter._ComponentCount ComponentCount
        {
            get
            {
                return this;
            }
        }
        uint PrimitiveCounter._ComponentCount.this[TCompClassifyType classifyType]
        {
            get
            {
                return GetComponentCount(classifyType);
            }
        }
        public uint HoleStateID
        {
            get
            {
                // HoleStateID is read-only here and reads the value directly through the
                // implementation on every access, with nothing cached.
                return GetProperty_FHoleStateIDDirect();
            }
        }

        /// <summary>No. of holes.</summary>
        public interface _HoleCount
        {
            uint this[RT_PCB.TExtendedHoleType holeType]
            {
                get;
            }

        }
        /// <summary>No. of pads.</summary>
        public interface _PadCount
        {
            uint this[TPadClassifyType padType]
            {
                get;
            }

        }

        /// <summary>No. of vias.</summary>
        public interface _ViaCount
        {
            uint this[RT_PCB.TViaType viaType]
            {
                get;
            }

        }

        /// <summary> No. of components.</summary>
        public interface _ComponentCount
        {
            uint this[TCompClassifyType classifyType]
            {
                get;
            }

        }

        /// <summary>
        /// The stored field is cast on each access. If it was never created, the result is null. If
        /// it is the wrong type, the cast throws InvalidCastException.
        /// </summary>
        internal new PrimitiveCounter_intf.IPrimitiveCounterImplementation Implementation
        {
            get
            {
                return (PrimitiveCounter_intf.IPrimitiveCounterImplementation)implementation;
            }
        }
    }//clBoardPrimitiveCounter
}
