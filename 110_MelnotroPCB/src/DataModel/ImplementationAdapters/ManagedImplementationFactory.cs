/*
 * Creates the implementation objects behind each kind of data-model wrapper and hands them to COM
 * callers as adapter interfaces. Every Create method takes the same three steps. It substitutes a
 * default wrapper of the matching type when it is given null. It then builds the typed
 * implementation from the wrapper and wraps that implementation in an adapter. Finally it stores
 * the adapter in the wrapper's Implementation property and returns the adapter. This leaves a
 * two-way pairing: the wrapper points at its adapter, and the adapter's implementation was
 * constructed from that wrapper. The factory keeps no per-call state beyond the shared Instance.
 */
using ManagedImplementationFactory_intf;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    internal sealed partial class ManagedImplementationFactory : IManagedImplementationFactory
    {
        /// <summary>
        /// Shared factory object; the methods read no instance fields, so calls through this
        /// instance behave like calls through any other.
        /// </summary>
        public static ManagedImplementationFactory Instance = new ManagedImplementationFactory();

        /// <summary>
        /// Pairs a contained-object wrapper with a new ContainedObjectImplementation and returns
        /// its adapter. Null is accepted and replaced by a fresh default wrapper, which the caller
        /// does not receive directly. A non-null argument must derive from BaseWrapper, or the cast
        /// further down throws InvalidCastException after the adapter has already been built.
        /// </summary>
        public ContainedObject_intf.IContainedObjectImplementation CreateContainedObjectImplementation(object managedWrapper)
        {
            // The null substitution happens before the implementation is constructed, so the
            // implementation constructor is always given a wrapper object.
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.ContainedObject.CreateDefault();
            }

            // The implementation is built from the wrapper first and only then linked back through
            // Implementation, so during construction the wrapper still carries whatever
            // Implementation it had before. The assignment then replaces any earlier adapter, so
            // calling twice with the same wrapper leaves only the newest adapter attached. This
            // implementation type comes from Common, unlike the Primitives ones below.
            var implementationAdapter = new ContainedObjectImplementationAdapter(new Common.ContainedObjectImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// Same three steps for Primitive wrappers, using the Primitives namespace; the remaining
        /// Datalib0 kinds below repeat them with their own default wrapper, implementation and
        /// adapter types.
        /// </summary>
        public Datalib0_intf.IPrimitiveImplementation CreatePrimitiveImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.Primitive.CreateDefault();
            }
            // Example: null gives Primitive.CreateDefault() as the wrapper. A
            // PrimitiveImplementation is built from it and wrapped in a
            // PrimitiveImplementationAdapter. The wrapper's Implementation is set to that adapter,
            // and the same adapter is returned.
            var implementationAdapter = new PrimitiveImplementationAdapter(new Primitives.PrimitiveImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// The parameter is typed object, and this code checks the argument only through the
        /// BaseWrapper cast, so matching the wrapper kind to the method is left to the caller.
        /// </summary>
        public Datalib0_intf.IGroupImplementation CreateGroupImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.Group.CreateDefault();
            }
            var implementationAdapter = new GroupImplementationAdapter(new Primitives.GroupImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// The default wrapper comes from GroupContainer.CreateDefault, so a null argument never
        /// produces a plain Group here.
        /// </summary>
        public Datalib0_intf.IGroupContainerImplementation CreateGroupContainerImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.GroupContainer.CreateDefault();
            }
            var implementationAdapter = new GroupContainerImplementationAdapter(new Primitives.GroupContainerImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Datalib0_intf.IObjectClassImplementation CreateObjectClassImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.ObjectClass.CreateDefault();
            }
            var implementationAdapter = new ObjectClassImplementationAdapter(new Primitives.ObjectClassImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Datalib0_intf.IObjectClassClusterImplementation CreateObjectClassClusterImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.ObjectClassCluster.CreateDefault();
            }
            var implementationAdapter = new ObjectClassClusterImplementationAdapter(new Primitives.ObjectClassClusterImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Datalib0_intf.IComponentSubSetClassImplementation CreateComponentSubSetClassImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.ComponentSubSetClass.CreateDefault();
            }
            var implementationAdapter = new ComponentSubSetClassImplementationAdapter(new Primitives.ComponentSubSetClassImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// The top-side, bottom-side, inside-board and outside-board component classes each have a
        /// distinct wrapper default, implementation and adapter type, even though their
        /// construction steps are identical.
        /// </summary>
        public Datalib0_intf.ITopSideComponentClassImplementation CreateTopSideComponentClassImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.TopSideComponentClass.CreateDefault();
            }
            var implementationAdapter = new TopSideComponentClassImplementationAdapter(new Primitives.TopSideComponentClassImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Datalib0_intf.IBottomSideComponentClassImplementation CreateBottomSideComponentClassImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.BottomSideComponentClass.CreateDefault();
            }
            var implementationAdapter = new BottomSideComponentClassImplementationAdapter(new Primitives.BottomSideComponentClassImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Datalib0_intf.IInsideBoardComponentClassImplementation CreateInsideBoardComponentClassImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.InsideBoardComponentClass.CreateDefault();
            }
            var implementationAdapter = new InsideBoardComponentClassImplementationAdapter(new Primitives.InsideBoardComponentClassImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Datalib0_intf.IOutsideBoardComponentClassImplementation CreateOutsideBoardComponentClassImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.OutsideBoardComponentClass.CreateDefault();
            }
            var implementationAdapter = new OutsideBoardComponentClassImplementationAdapter(new Primitives.OutsideBoardComponentClassImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// Keepout primitives follow the same wiring; the returned interface is the Datalib0
        /// keepout interface that the adapter implements.
        /// </summary>
        public Datalib0_intf.IKeepoutPrimitiveImplementation CreateKeepoutPrimitiveImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.KeepoutPrimitive.CreateDefault();
            }
            var implementationAdapter = new KeepoutPrimitiveImplementationAdapter(new Primitives.KeepoutPrimitiveImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// From here on, most implementation types are written without the Primitives prefix and
        /// resolve through the enclosing namespace or the using directives. The returned interfaces
        /// come from per-object interop namespaces rather than Datalib0_intf.
        /// </summary>
        public Trackobj_intf.ITrackImplementation CreateTrackImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.Track.CreateDefault();
            }

            // As in every method, the adapter is created once and used both as the wrapper's
            // Implementation and as the return value, so the COM caller and the wrapper share one
            // adapter instance.
            var implementationAdapter = new TrackImplementationAdapter(new TrackImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Arcobj_intf.IArcImplementation CreateArcImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.Arc.CreateDefault();
            }

            var implementationAdapter = new ArcImplementationAdapter(new ArcImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Fillobj_intf.IFillImplementation CreateFillImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.Fill.CreateDefault();
            }

            var implementationAdapter = new FillImplementationAdapter(new FillImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// For rectangular primitives the default comes from RectangularPrimitive.CreateDefault,
        /// and the result is exposed through the RectObj_intf interface.
        /// </summary>
        public RectObj_intf.IRectangularPrimitiveImplementation CreateRectangularPrimitiveImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.RectangularPrimitive.CreateDefault();
            }
            var implementationAdapter = new RectangularPrimitiveImplementationAdapter(new RectangularPrimitiveImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        public Fromtobj_intf.IFromToImplementation CreateFromToImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.FromTo.CreateDefault();
            }
            var implementationAdapter = new FromToImplementationAdapter(new FromToImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
        /// <summary>
        /// For a Via, null yields a default Via wrapper, and the returned IViaImplementation is the
        /// same adapter now stored on that wrapper.
        /// </summary>
        public Viaobj_intf.IViaImplementation CreateViaImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.Via.CreateDefault();
            }
            var implementationAdapter = new ViaImplementationAdapter(new ViaImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }

        /// <summary>
        /// Thick differential-pair tracks again take their implementation from the Primitives
        /// namespace, but they are returned through their own interop interface namespace.
        /// </summary>
        public ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation CreateThickDiffPairTrackImplementation(object managedWrapper)
        {
            if (managedWrapper == null)
            {
                managedWrapper = Melnotro.Pcb.DataModel.Wrappers.ThickDiffPairTrack.CreateDefault();
            }

            // The wrapper is linked before the return, so by the time the caller holds the
            // adapter, the wrapper's Implementation already refers to it.
            var implementationAdapter = new ThickDiffPairTrackImplementationAdapter(new Primitives.ThickDiffPairTrackImplementation(managedWrapper));
            ((Melnotro.Pcb.DataModel.Wrappers.BaseWrapper)managedWrapper).Implementation = implementationAdapter;
            return implementationAdapter;
        }
    }
}
