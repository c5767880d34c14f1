/*
 * Forwards plane-layer maintenance for a board to a native plane manager: invalidating planes or
 * areas, rebuilding or repouring them, recalculating split-plane net assignments, and switching
 * layers between polygon and internal-plane form. Wrapper arguments are unwrapped to their
 * implementations with null-safe access, layer and rectangle wrappers pass through as they are,
 * and native results come back as managed wrappers via GetManagedWrapper. Every property getter
 * reads from the native object on each access; nothing is cached in this class.
 */
using PCBDataModel.Interfaces.Primitive;
using BaseImplementation_intf;
using PlaneManager_intf;
using Datalib0_intf;
using Nullable_intf;
using RT_PCB;
using RT_Workspace;
using Workspace_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PlaneManager : BaseWrapper
    {
        /// <summary>
        /// The board constructor both creates and initialises the native manager; a null board is
        /// forwarded to InitAfterCreation as null.
        /// </summary>
        public PlaneManager(Primitive aBoard): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aBoard?.Implementation);
            return;
        }

        /// <summary>
        /// Creates the native manager but never calls InitAfterCreation, so this constructor
        /// attaches no board.
        /// </summary>
        public PlaneManager(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }

        /// <summary>
        /// Skips native creation entirely; CreateDefault relies on this to produce a bare wrapper.
        /// </summary>
        protected PlaneManager(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static PlaneManager CreateDefault()
        {
            return new PlaneManager(false, false);
        }

        /// <summary>
        /// The board is looked up anew on each read; no wrapper is held in a field.
        /// </summary>
        private Primitive GetProperty_BoardPrim()
        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_BoardPrim());
        }

        private Container GetProperty_InvalidPadsVias()
        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetProperty_InvalidPadsVias());
        }

        /// <summary>
        /// Unlike the container getters, the layer set is returned as the native interface without
        /// wrapping.
        /// </summary>
        private IPCB_LayerSet GetProperty_PolygonsOnLayers()
        {
            return Implementation.GetProperty_PolygonsOnLayers();
        }

        private Container GetProperty_StraddlingPadsVias()
        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetProperty_StraddlingPadsVias());
        }

        private LayerToBooleanWrapper GetProperty_ValidPlane()
        {
            return BaseWrapper.GetManagedWrapper<LayerToBooleanWrapper>(Implementation.GetProperty_ValidPlane());
        }

        private void SetProperty_StraddlingPadsVias(Container aValue)
        {
            Implementation.SetProperty_StraddlingPadsVias(aValue?.Implementation);
        }

        /// <summary>
        /// Fills the inherited implementation field that the Implementation property casts, then
        /// registers this wrapper with the native object.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePlaneManagerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate keep no state in this wrapper; any batching between them is
        /// tracked by the native manager, so callers must pair the calls themselves.
        /// </summary>
        public void BeginUpdate()
        {
            Implementation.BeginUpdate();
        }

        /// <summary>
        /// Passing true is the only way this call asks for a rebuild; the default leaves
        /// aNeedRebuild false.
        /// </summary>
        public void EndUpdate(bool aNeedRebuild = false)
        {
            Implementation.EndUpdate(aNeedRebuild);
        }

        public void Notify(Primitive p, int opCode)
        {
            Implementation.Notify(p?.Implementation, opCode);
        }

        public void Validate()
        {
            Implementation.Validate();
        }

        /// <summary>
        /// TV7_LayerWrapper values go to native code as given, with no null check or unwrapping.
        /// </summary>
        public void InvalidatePlane(TV7_LayerWrapper l)
        {
            Implementation.InvalidatePlane(l);
        }

        public void InvalidatePlaneArea(TV7_LayerWrapper l, TCoordRectWrapper r)
        {
            Implementation.InvalidatePlaneArea(l, r);
        }

        public void InvalidateAll()
        {
            Implementation.InvalidateAll();
        }

        /// <summary>
        /// aNeedsRepour defaults to false here and on the other rebuild methods, so a plain call
        /// rebuilds without asking for a repour.
        /// </summary>
        public void RebuildPlane(TV7_LayerWrapper l, bool aNeedsRepour = false)
        {
            Implementation.RebuildPlane(l, aNeedsRepour);
        }

        /// <summary>
        /// A null split plane is sent on as a null implementation rather than rejected.
        /// </summary>
        public void RebuildSplit(SplitPlane aSplitPlane)
        {
            Implementation.RebuildSplit(aSplitPlane?.Implementation);
        }

        public void RebuildAllPlanes(bool aNeedsRepour = false)
        {
            Implementation.RebuildAllPlanes(aNeedsRepour);
        }

        public void PartiallyRebuildAllPlanes(bool aNeedsRepour = false)
        {
            Implementation.PartiallyRebuildAllPlanes(aNeedsRepour);
        }

        public void RebuildPlaneAndUpdateBoard(TV7_LayerWrapper l, bool aNeedsRepour = false)
        {
            Implementation.RebuildPlaneAndUpdateBoard(l, aNeedsRepour);
        }

        public void RebuildAllPlanesAndUpdateBoard()
        {
            Implementation.RebuildAllPlanesAndUpdateBoard();
        }

        /// <summary>
        /// The four split-net assignment methods each forward to a separate native routine; this
        /// wrapper does not choose between them, and none of them returns a value.
        /// </summary>
        public void CalculateNewSplitNetAssignments()
        {
            Implementation.CalculateNewSplitNetAssignments();
        }

        public void CalculateNewSplitNetAssignments_NewVersion()
        {
            Implementation.CalculateNewSplitNetAssignments_NewVersion();
        }

        public void CalculateNewSplitNetAssignmentsAndGetInvalidPadsVias()
        {
            Implementation.CalculateNewSplitNetAssignmentsAndGetInvalidPadsVias();
        }

        public void CalculateNewSplitNetAssignments_OriginalCode()
        {
            Implementation.CalculateNewSplitNetAssignments_OriginalCode();
        }

        /// <summary>
        /// Creating and deleting the cached split-plane polygons are separate calls with no
        /// tracking here, so the cache's lifetime is left to callers and native code.
        /// </summary>
        public void CreateSplitPlanesCachedGPCPolygons()
        {
            Implementation.CreateSplitPlanesCachedGPCPolygons();
        }

        public void DeleteSplitPlanesCachedGPCPolygons()
        {
            Implementation.DeleteSplitPlanesCachedGPCPolygons();
        }

        public bool LayerIsPourable(TV7_LayerWrapper aLayer)
        {
            return Implementation.LayerIsPourable(aLayer);
        }

        public SignalLayerPolygon GetNegativeVoidsOnPlaneLayer(TV7_LayerWrapper aLayer)
        {
            return BaseWrapper.GetManagedWrapper<SignalLayerPolygon>(Implementation.GetNegativeVoidsOnPlaneLayer(aLayer));
        }

        /// <summary>
        /// aRegisterCutouts is forwarded unchanged; the all-layer and single-layer switch methods
        /// differ only in whether a layer is given.
        /// </summary>
        public void SwitchAllToPolygons(bool aRegisterCutouts)
        {
            Implementation.SwitchAllToPolygons(aRegisterCutouts);
        }

        public void SwitchAllToInternalPlanes(bool aValid)
        {
            Implementation.SwitchAllToInternalPlanes(aValid);
        }

        public void SwitchToPolygons(TV7_LayerWrapper aLayer, bool aRegisterCutouts)
        {
            Implementation.SwitchToPolygons(aLayer, aRegisterCutouts);
        }

        public void SwitchToInternalPlanes(TV7_LayerWrapper aLayer, bool aValid)
        {
            Implementation.SwitchToInternalPlanes(aLayer, aValid);
        }

        public void OffDynamicInternalPlanes()
        {
            Implementation.OffDynamicInternalPlanes();
        }

        public void UpdateSimpleProcess(SplitPlane aSplitPlane)
        {
            Implementation.UpdateSimpleProcess(aSplitPlane?.Implementation);
        }

        public void InvalidatePlaneIfPouredOnZAxisClearanceRelatedPrimitives(Primitive aPrimitive)
        {
            Implementation.InvalidatePlaneIfPouredOnZAxisClearanceRelatedPrimitives(aPrimitive?.Implementation);
        }

        public Primitive BoardPrim
        {
            get { return GetProperty_BoardPrim(); }
        }

        public LayerToBooleanWrapper ValidPlane
        {
            get { return GetProperty_ValidPlane(); }
        }

        /// <summary>
        /// The only writable property: the setter unwraps the container so native code receives its
        /// implementation, or null.
        /// </summary>
        public Container StraddlingPadsVias
        {
            get { return GetProperty_StraddlingPadsVias(); }
            set { SetProperty_StraddlingPadsVias(value); }
        }

        public Container InvalidPadsVias
        {
            get { return GetProperty_InvalidPadsVias(); }
        }

        public IPCB_LayerSet PolygonsOnLayers
        {
            get { return GetProperty_PolygonsOnLayers(); }
        }

        /// <summary>
        /// Casts the inherited field on each access; a null field gives null, and a field holding
        /// another implementation type throws InvalidCastException.
        /// </summary>
        internal IPlaneManagerImplementation Implementation
        {
            get { return (IPlaneManagerImplementation)implementation; }
        }
    }
}
