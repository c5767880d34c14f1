/*
 * Adapts a managed PrimitiveImplementation to the IPrimitiveImplementation interface, so that
 * callers holding only that interface can reach it; the native wrapper built in
 * CreateNativeWrapper is one such caller. Each interface method fetches the adapted object through
 * GetAdaptedObject<PrimitiveImplementation>() and forwards the call, so the class declares no
 * fields and keeps no state between calls. Where another object crosses the boundary, interface
 * values become managed wrappers through BaseWrapper.GetManagedWrapper<T>. Wrapper results go back
 * by reading their Implementation with a null-conditional, so a null result reaches the caller as
 * null. Ref and out arguments pass straight through, and the coordinate-collection methods convert
 * their ref argument in both directions. Any ordering rules, such as pairing the modify calls, are
 * whatever the adapted object enforces.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Primitives;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Abstract;
using Melnotro.Pcb.DataModel.Wrappers.DataModelAdapters;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseImplementation_intf;
using Container = Melnotro.Pcb.DataModel.Wrappers.Container;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using ParameterList_intf;
using PCBDataModel.Interfaces.CommonQueryTypes;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SpecialStringNode;
using RT_File;
using RT_GraphicView;
using RT_IconWrapper;
using RT_ParameterList;
using RT_PCB;
using RT_UndoRedo;
using Group = Melnotro.Pcb.DataModel.Wrappers.Group;
using Pad = Melnotro.Pcb.DataModel.Wrappers.Pad;
using ProcPrimitiveWrapper = Melnotro.Pcb.DataModel.Wrappers.ProcPrimitiveWrapper;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Builds on ContainedObjectImplementationAdapter. The constructor only hands the adapted
    /// object to the base, and every member below obtains it again through
    /// GetAdaptedObject&lt;PrimitiveImplementation&gt;(), which is why this class needs no field of
    /// its own.
    /// </summary>
    internal class PrimitiveImplementationAdapter : ContainedObjectImplementationAdapter, IPrimitiveImplementation 
    {

        #region Constructors ...

        /// <summary>
        /// Takes a BaseImplementation, not a PrimitiveImplementation, so this constructor checks no
        /// type; the adapted object is only viewed as a PrimitiveImplementation later, inside each
        /// member, through the generic type argument.
        /// </summary>
        public PrimitiveImplementationAdapter(BaseImplementation adaptedObject) : base(adaptedObject)
        { }
        #endregion ... Constructors

        /// <summary>
        /// Overrides the base hook that supplies the native-side handle. The factory receives this
        /// adapter, that is the interface implementation, rather than the PrimitiveImplementation
        /// it wraps.
        /// </summary>
        protected override IntPtr CreateNativeWrapper()
        {
            // The factory is reached through its shared Instance, and the pointer it returns is
            // handed back as is; nothing here checks it for zero.
            return NativeWrapperFactory.Instance.CreatePrimitiveWrapper(this);
        }
        #region Methods ...

        /// <summary>
        /// Two overloads mirror the adapted object's two overloads; this one passes no data-model
        /// primitive, and the adapter does not call the other overload for it.
        /// </summary>
        public void InitAfterCreation()
        {
            GetAdaptedObject<PrimitiveImplementation>().InitAfterCreation();
        }
    
        /// <summary>
        /// The data-model primitive passes through unchanged. Unlike the owner-board and pad-owner
        /// setters, no wrapper conversion is done, because IPCBDM_Primitive is the same type on
        /// both sides.
        /// </summary>
        public void InitAfterCreation(IPCBDM_Primitive aDMPrimitive)
        {
            GetAdaptedObject<PrimitiveImplementation>().InitAfterCreation(aDMPrimitive);
        }
    
        /// <summary>
        /// Reads OwnerBoard from the adapted object and returns its Implementation; when OwnerBoard
        /// is null the null-conditional yields null instead of throwing.
        /// </summary>
        public IPrimitiveImplementation GetInstance_OwnerBoard()
        {
            return GetAdaptedObject<PrimitiveImplementation>().OwnerBoard?.Implementation;
        }

        /// <summary>
        /// Converts the incoming interface into a Board wrapper before assigning OwnerBoard, so the
        /// getter above and this setter meet at the same property from opposite directions.
        /// </summary>
        public void SetInstance_OwnerBoard(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().OwnerBoard = BaseWrapper.GetManagedWrapper<Board>(aValue);
        }

        /// <summary>
        /// Guid is a value type, so the caller receives its own copy, and changing that copy later
        /// does not alter the primitive's GUID.
        /// </summary>
        public Guid GetGuid()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GUID;
        }

        /// <summary>
        /// Assigns the GUID property directly; no check for an empty or duplicate Guid happens in
        /// the adapter.
        /// </summary>
        public void SetGuid(Guid aGuid)
        {
            GetAdaptedObject<PrimitiveImplementation>().GUID = aGuid;
        }


        /// <summary>
        /// Separate from both InitAfterCreation overloads; each forwards to its own method on the
        /// adapted object, and none of them calls another here.
        /// </summary>
        public void Init(IPCBDM_Primitive aDMPrimitive)
        {
            GetAdaptedObject<PrimitiveImplementation>().Init(aDMPrimitive);
        }
    
        /// <summary>
        /// Opens the modify group (BeginModify, EndModify, CancelModify, EndCancelModify and the
        /// Check variants). Each forwards its flags untouched, and because this class keeps no
        /// state, any begin/end pairing is checked only by the adapted object.
        /// </summary>
        public void BeginModify(bool aDoPushState)
        {
            GetAdaptedObject<PrimitiveImplementation>().BeginModify(aDoPushState);
        }
    
        /// <summary>
        /// aEventData is an opaque pointer forwarded unchanged; the adapter neither reads it nor
        /// frees it, so its lifetime stays with the caller and the adapted object.
        /// </summary>
        public void EndModify(IntPtr aEventData)
        {
            GetAdaptedObject<PrimitiveImplementation>().EndModify(aEventData);
        }
    
        /// <summary>
        /// aDoPopState goes through as given; the adapter does not check that an earlier
        /// BeginModify call pushed any state.
        /// </summary>
        public void CancelModify(bool aDoPopState)
        {
            GetAdaptedObject<PrimitiveImplementation>().CancelModify(aDoPopState);
        }
    
        /// <summary>
        /// Both flags travel in the order declared, aDoFinishModify first and aDoPopState second,
        /// to the single combined method on the adapted object.
        /// </summary>
        public void EndCancelModify(bool aDoFinishModify, bool aDoPopState)
        {
            GetAdaptedObject<PrimitiveImplementation>().EndCancelModify(aDoFinishModify, aDoPopState);
        }
    
        /// <summary>
        /// The Check variants are distinct methods on the adapted object, not wrappers around the
        /// plain ones here, so switching a caller from BeginModify to CheckBeginModify changes
        /// which adapted method runs.
        /// </summary>
        public void CheckBeginModify(bool aDoPushState)
        {
            GetAdaptedObject<PrimitiveImplementation>().CheckBeginModify(aDoPushState);
        }
    
        public void CheckCancelModify(bool aDoPopState)
        {
            GetAdaptedObject<PrimitiveImplementation>().CheckCancelModify(aDoPopState);
        }
    
        /// <summary>
        /// The first flag is named aIsFinishModify here but aDoFinishModify in EndCancelModify;
        /// both methods forward by position, so the names do not affect what is passed.
        /// </summary>
        public void CheckEndOrCancelModify(bool aIsFinishModify, bool aDoPopState)
        {
            GetAdaptedObject<PrimitiveImplementation>().CheckEndOrCancelModify(aIsFinishModify, aDoPopState);
        }
    
        /// <summary>
        /// The event pointer passes through exactly as in EndModify, to the adapted object's
        /// CheckEndModify.
        /// </summary>
        public void CheckEndModify(IntPtr aEventData)
        {
            GetAdaptedObject<PrimitiveImplementation>().CheckEndModify(aEventData);
        }
    
        /// <summary>
        /// The copy comes from the adapted object's Replicate with the given copy mode. Its
        /// Implementation is returned so the caller stays on the interface side, and a null replica
        /// gives a null result.
        /// </summary>
        public IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode aCopyMode)
        {
            return GetAdaptedObject<PrimitiveImplementation>().Replicate(aCopyMode)?.Implementation;
        }
    
        /// <summary>
        /// The viewable-object identifier is computed by the adapted object on every call; nothing
        /// is cached in the adapter.
        /// </summary>
        public TViewableObjectID GetState_ViewableObjectID()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_ViewableObjectID();
        }
    
        public void SetState_Default()
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_Default();
        }
    
        /// <summary>
        /// Location and the separate x and y accessors read different members of the adapted
        /// object. This adapter does nothing to keep them in step, so any link between them lies in
        /// PrimitiveImplementation.
        /// </summary>
        public TCoordPointWrapper GetState_Location()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Location;
        }

        /// <summary>
        /// Reads the lower-case x member directly; y has its own accessor just below.
        /// </summary>
        public int Getstate_x()
        {
            return GetAdaptedObject<PrimitiveImplementation>().x;
        }
    
        public int Getstate_y()
        {
            return GetAdaptedObject<PrimitiveImplementation>().y;
        }
    
        /// <summary>
        /// Assigns the TCoordPointWrapper to Location as given; it is not split into the x and y
        /// setters here.
        /// </summary>
        public void SetState_Location(TCoordPointWrapper aLocation)
        {
            GetAdaptedObject<PrimitiveImplementation>().Location = aLocation;
        }

        /// <summary>
        /// Writes only x; y is left unchanged by this call.
        /// </summary>
        public void Setstate_x(int ax)
        {
            GetAdaptedObject<PrimitiveImplementation>().x = ax;
        }
    
        public void Setstate_y(int ay)
        {
            GetAdaptedObject<PrimitiveImplementation>().y = ay;
        }
    
        /// <summary>
        /// hitX and hitY are forwarded in the caller's own coordinates; no board-origin offset or
        /// unit conversion is applied here.
        /// </summary>
        public bool GetState_StrictHitTest(int hitX, int hitY)
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_StrictHitTest(hitX, hitY);
        }
    
        /// <summary>
        /// Returns the adapted object's count as an int without adjustment.
        /// </summary>
        public int ViolationCount()
        {
            return GetAdaptedObject<PrimitiveImplementation>().ViolationCount();
        }
    
        /// <summary>
        /// The bounding-rectangle queries share one shape: four ref ints that the adapted object
        /// writes into the caller's variables. Because they are ref rather than out, the caller
        /// must initialise them first, and their starting values are visible to the adapted object.
        /// </summary>
        public void GetState_BoundingRectangle_ForJumping(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetAdaptedObject<PrimitiveImplementation>().GetState_BoundingRectangle_ForJumping(ref lowX, ref lowY, ref highX, ref highY);
        }
    
        /// <summary>
        /// Same four-ref shape, forwarded to the selection variant of the rectangle query.
        /// </summary>
        public void GetState_BoundingRectangleForSelection(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetAdaptedObject<PrimitiveImplementation>().GetState_BoundingRectangleForSelection(ref lowX, ref lowY, ref highX, ref highY);
        }
    
        /// <summary>
        /// Same four-ref shape, forwarded to the children variant of the rectangle query.
        /// </summary>
        public void GetState_BoundingRectangleChildren(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetAdaptedObject<PrimitiveImplementation>().GetState_BoundingRectangleChildren(ref lowX, ref lowY, ref highX, ref highY);
        }
    
        /// <summary>
        /// Same four-ref shape, forwarded to the painting variant of the rectangle query.
        /// </summary>
        public void GetState_BoundingRectangleForPainting(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetAdaptedObject<PrimitiveImplementation>().GetState_BoundingRectangleForPainting(ref lowX, ref lowY, ref highX, ref highY);
        }
    
        /// <summary>
        /// Same four-ref shape, forwarded to the solder-mask variant of the rectangle query.
        /// </summary>
        public void GetState_BoundingRectangleWithSolderMask(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetAdaptedObject<PrimitiveImplementation>().GetState_BoundingRectangleWithSolderMask(ref lowX, ref lowY, ref highX, ref highY);
        }

        /// <summary>
        /// The layer variant alone also returns a bool from the adapted object, alongside the four
        /// ref values; the other rectangle queries return nothing.
        /// </summary>
        public bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper l, ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_BoundingRectangle_OnLayer(l, ref lowX, ref lowY, ref highX, ref highY);
        }

        /// <summary>
        /// The identifier string is built by the adapted object; the adapter returns it as is,
        /// including a null value.
        /// </summary>
        public string GetState_ObjectIDString()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_ObjectIDString();
        }
    
        /// <summary>
        /// aGraphicalInterface is typed as object and passed on without a cast, so the adapter does
        /// not restrict what kind of interface is supplied.
        /// </summary>
        public TChangeScope Import_FromUser(object aGraphicalInterface)
        {
            return GetAdaptedObject<PrimitiveImplementation>().Import_FromUser(aGraphicalInterface);
        }
    
        /// <summary>
        /// PreProcess, Execute and PostProcess are forwarded as three separate calls, and
        /// Import_FromUser above is a fourth entry point. The adapter chains none of them, so the
        /// caller chooses which ones to run and in what order.
        /// </summary>
        public void Import_FromUser_PreProcess()
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromUser_PreProcess();
        }
    
        /// <summary>
        /// Returns the TChangeScope produced by the adapted Execute step unchanged.
        /// </summary>
        public TChangeScope Import_FromUser_Execute(object aGraphicalInterface)
        {
            return GetAdaptedObject<PrimitiveImplementation>().Import_FromUser_Execute(aGraphicalInterface);
        }
    
        public void Import_FromUser_PostProcess()
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromUser_PostProcess();
        }
    
        public bool IsHidden()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsHidden();
        }
    
        public bool IsFreePrimitive()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsFreePrimitive();
        }
    
        /// <summary>
        /// Repositioning is done wholly by the adapted object; the adapter neither knows nor
        /// updates the spatial tree.
        /// </summary>
        public void RepositionInSpatialTree()
        {
            GetAdaptedObject<PrimitiveImplementation>().RepositionInSpatialTree();
        }
    
        /// <summary>
        /// Returns the adapted object's bool; despite the Set prefix it takes no size arguments, so
        /// the sizes are derived on that side.
        /// </summary>
        public bool SetState_XSizeYSize()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SetState_XSizeYSize();
        }
    
        public void SetState_LayersUsed()
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_LayersUsed();
        }
    
        public bool IsRedundent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsRedundent();
        }
    
        /// <summary>
        /// The primary-warehouse pair take no argument. The spatial-warehouse pair take a board
        /// interface and convert it to a Primitive wrapper, unlike SetState_Board, which converts
        /// to a Board wrapper.
        /// </summary>
        public void On_RegisterWithPrimaryWarehouse()
        {
            GetAdaptedObject<PrimitiveImplementation>().On_RegisterWithPrimaryWarehouse();
        }
    
        public void On_CancelPrimaryWarehouseRegistration()
        {
            GetAdaptedObject<PrimitiveImplementation>().On_CancelPrimaryWarehouseRegistration();
        }
    
        /// <summary>
        /// The board interface is converted with GetManagedWrapper&lt;Primitive&gt; before the
        /// call; the adapted method then receives a managed object.
        /// </summary>
        public void On_RegisterWithSpatialWarehouse(IPrimitiveImplementation aBoard)
        {
            GetAdaptedObject<PrimitiveImplementation>().On_RegisterWithSpatialWarehouse(BaseWrapper.GetManagedWrapper<Primitive>(aBoard));
        }
    
        /// <summary>
        /// Uses the same Primitive conversion as the spatial registration above, so both calls give
        /// the adapted object the board in the same wrapper type.
        /// </summary>
        public void On_CancelSpatialWarehouseRegistration(IPrimitiveImplementation aBoard)
        {
            GetAdaptedObject<PrimitiveImplementation>().On_CancelSpatialWarehouseRegistration(BaseWrapper.GetManagedWrapper<Primitive>(aBoard));
        }
    
        /// <summary>
        /// Round-trips a ref argument across the wrapper boundary: the interface becomes a
        /// Coordinates wrapper, the adapted object may fill or replace it through its own ref, and
        /// the result is written back as an interface. If the adapted method assigns a new
        /// Coordinates, aCoordinates ends up as that object's Implementation; if it assigns null,
        /// aCoordinates becomes null.
        /// </summary>
        public bool FillCoordinateCollection(ref ICoordinatesImplementation aCoordinates)
        {
            // Wrapping first lets the adapted method work on a managed Coordinates rather than on
            // the interface.
            var coords = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates);
            // coords is passed by ref, so the adapted method can replace the local reference, not
            // just change the object it points to.
            var myReturnValue = GetAdaptedObject<PrimitiveImplementation>().FillCoordinateCollection(ref coords);
            // Without this write-back, a replacement made by the adapted method would be lost,
            // because coords is a local variable separate from the caller's aCoordinates.
            aCoordinates = coords?.Implementation;
            // The bool is returned only after the write-back, so the caller's reference is already
            // updated when it sees the result.
            return myReturnValue;
        }
    
        /// <summary>
        /// Same round trip as FillCoordinateCollection, with aRect forwarded unchanged to the rect
        /// variant.
        /// </summary>
        public bool FillCoordinateCollectionInRect(ref ICoordinatesImplementation aCoordinates, TCoordRectWrapper aRect)
        {
            // The wrapper is made before the call so that the adapted method and the write-back
            // act on one local reference.
            var coords = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates);
            var myReturnValue = GetAdaptedObject<PrimitiveImplementation>().FillCoordinateCollectionInRect(ref coords, aRect);
            // Writes back the possibly replaced wrapper; a null wrapper makes aCoordinates null.
            aCoordinates = coords?.Implementation;
            return myReturnValue;
        }
    
        /// <summary>
        /// Same round trip, routed to the anchor variant; the steps and the null handling match
        /// FillCoordinateCollection.
        /// </summary>
        public bool FillAnchorCoordinateCollection(ref ICoordinatesImplementation aCoordinates)
        {
            var coords = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates);
            var myReturnValue = GetAdaptedObject<PrimitiveImplementation>().FillAnchorCoordinateCollection(ref coords);
            // Write-back mirrors the other fill methods, so an anchor collection created by the
            // adapted method reaches the caller.
            aCoordinates = coords?.Implementation;
            return myReturnValue;
        }
    
        /// <summary>
        /// Anchor variant with a rectangle; aRect goes through unchanged, and the ref argument is
        /// converted on both sides of the call.
        /// </summary>
        public bool FillAnchorCoordinateCollectionInRect(ref ICoordinatesImplementation aCoordinates, TCoordRectWrapper aRect)
        {
            var coords = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates);
            var myReturnValue = GetAdaptedObject<PrimitiveImplementation>().FillAnchorCoordinateCollectionInRect(ref coords, aRect);
            aCoordinates = coords?.Implementation;
            return myReturnValue;
        }
    
        /// <summary>
        /// Hotspot variant of the same ref round trip; only the adapted method called in the middle
        /// differs.
        /// </summary>
        public bool FillCoordinateCollectionForHotspot(ref ICoordinatesImplementation aCoordinates)
        {
            var coords = BaseWrapper.GetManagedWrapper<Coordinates>(aCoordinates);
            var myReturnValue = GetAdaptedObject<PrimitiveImplementation>().FillCoordinateCollectionForHotspot(ref coords);
            // Same null-conditional write-back, so a caller can tell from a null aCoordinates that
            // the adapted method cleared it.
            aCoordinates = coords?.Implementation;
            return myReturnValue;
        }

        /// <summary>
        /// The location goes in by value, and the adapted object writes its answer into the two ref
        /// ints and returns a bool beside them.
        /// </summary>
        public bool ClosestHotSpot(int aLocX, int aLocY, ref int aHotSpotX, ref int aHotSpotY)
        {
            return GetAdaptedObject<PrimitiveImplementation>().ClosestHotSpot(aLocX, aLocY, ref aHotSpotX, ref aHotSpotY);
        }

        /// <summary>
        /// Same shape as ClosestHotSpot but routed to the anchor search, with a coordinate pair as
        /// the result.
        /// </summary>
        public bool ClosestAnchor_Coord(int aLocX, int aLocY, ref int aAnchorX, ref int aAnchorY)
        {
            return GetAdaptedObject<PrimitiveImplementation>().ClosestAnchor_Coord(aLocX, aLocY, ref aAnchorX, ref aAnchorY);
        }
    
        /// <summary>
        /// Writes an index instead of coordinates into its ref argument; the adapted object decides
        /// what that index refers to.
        /// </summary>
        public bool ClosestAnchor_Index(int aLocX, int aLocY, ref int aAnchorIndex)
        {
            return GetAdaptedObject<PrimitiveImplementation>().ClosestAnchor_Index(aLocX, aLocY, ref aAnchorIndex);
        }
    
        /// <summary>
        /// Takes an index by value and writes coordinates into the two refs, with the adapted
        /// object's bool returned as well.
        /// </summary>
        public bool AnchorIndexToCoord(int aAnchorIndex, ref int aAnchorX, ref int aAnchorY)
        {
            return GetAdaptedObject<PrimitiveImplementation>().AnchorIndexToCoord(aAnchorIndex, ref aAnchorX, ref aAnchorY);
        }
    
        /// <summary>
        /// Highlighting is performed entirely by the adapted object; the adapter passes no colour
        /// or state.
        /// </summary>
        public void HighLight()
        {
            GetAdaptedObject<PrimitiveImplementation>().HighLight();
        }
    
        public void ConnectivelyInValidate()
        {
            GetAdaptedObject<PrimitiveImplementation>().ConnectivelyInValidate();
        }
    
        /// <summary>
        /// The show and hide calls for net connects and jumpers are four independent forwards; the
        /// adapter does not track which state is current.
        /// </summary>
        public void HideNetConnects()
        {
            GetAdaptedObject<PrimitiveImplementation>().HideNetConnects();
        }
    
        public void ShowNetConnects()
        {
            GetAdaptedObject<PrimitiveImplementation>().ShowNetConnects();
        }
    
        public void HideNetJumpers()
        {
            GetAdaptedObject<PrimitiveImplementation>().HideNetJumpers();
        }
    
        public void ShowNetJumpers()
        {
            GetAdaptedObject<PrimitiveImplementation>().ShowNetJumpers();
        }
    
        /// <summary>
        /// Both this method and PrepareForParametricPlacement take the same IParameterList and
        /// return the adapted object's bool. The list is an interface reference, so any change the
        /// adapted object makes to it is visible to the caller.
        /// </summary>
        public bool SetState_FromParameters(IParameterList aParameters)
        {
            return GetAdaptedObject<PrimitiveImplementation>().SetState_FromParameters(aParameters);
        }
    
        public bool PrepareForParametricPlacement(IParameterList aParameters)
        {
            return GetAdaptedObject<PrimitiveImplementation>().PrepareForParametricPlacement(aParameters);
        }
    
        /// <summary>
        /// Movement and rotation calls forward their ints unchanged. MoveByXY, FastMoveByXY and
        /// MoveToXY are separate adapted methods, and the adapter adds no modify brackets or redraw
        /// around any of them.
        /// </summary>
        public void FreeRotate(int ax, int ay)
        {
            GetAdaptedObject<PrimitiveImplementation>().FreeRotate(ax, ay);
        }
    
        public void MoveByXY(int ax, int ay)
        {
            GetAdaptedObject<PrimitiveImplementation>().MoveByXY(ax, ay);
        }
    
        /// <summary>
        /// FastMoveByXY goes to its own method on the adapted object and does not call MoveByXY
        /// here, so the two can behave differently.
        /// </summary>
        public void FastMoveByXY(int ax, int ay)
        {
            GetAdaptedObject<PrimitiveImplementation>().FastMoveByXY(ax, ay);
        }
    
        public void MoveToXY(int ax, int ay)
        {
            GetAdaptedObject<PrimitiveImplementation>().MoveToXY(ax, ay);
        }
    
        /// <summary>
        /// The angle is a double passed through as is; no normalisation to a range is done here.
        /// </summary>
        public void SetState_RotateBy(double aRotationAngle)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_RotateBy(aRotationAngle);
        }
    
        /// <summary>
        /// aAxis and aMirrorOperation are forwarded in the same order for both SwapToOtherSide and
        /// Mirror; only the adapted method differs.
        /// </summary>
        public void SetState_SwapToOtherSide(int aAxis, TMirrorOperation aMirrorOperation)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_SwapToOtherSide(aAxis, aMirrorOperation);
        }
    
        public void SetState_Mirror(int aAxis, TMirrorOperation aMirrorOperation)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_Mirror(aAxis, aMirrorOperation);
        }
    
        /// <summary>
        /// Takes no arguments; which layer pairs are swapped is decided by the adapted object.
        /// </summary>
        public void SetState_SwapLayerPairs()
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_SwapLayerPairs();
        }
    
        /// <summary>
        /// The centre point and the angle go through together, in the order x, y, angle.
        /// </summary>
        public void SetState_RotateAroundXY(int ax, int ay, double aRotationAngle)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_RotateAroundXY(ax, ay, aRotationAngle);
        }
    
        public bool GetState_DragTest(int aPntX, int aPntY)
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_DragTest(aPntX, aPntY);
        }
    
        /// <summary>
        /// Reads the IdentifierString property; the interface method drops the String suffix, so a
        /// search for GetState_Identifier in PrimitiveImplementation will not find its source.
        /// </summary>
        public string GetState_Identifier()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IdentifierString;
        }
    
        /// <summary>
        /// Reads the DescriptorString property; like DetailString just below, it is a property read
        /// rather than a method call.
        /// </summary>
        public string GetState_DescriptorString()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DescriptorString;
        }
    
        public string GetState_DetailString()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DetailString;
        }
    
        /// <summary>
        /// Unlike the three string getters above, which read properties, this calls a method of the
        /// same name on the adapted object.
        /// </summary>
        public string GetState_Handle()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Handle();
        }
    
        /// <summary>
        /// The layer wrapper is forwarded unconverted, since TV7_LayerWrapper is used directly on
        /// both sides.
        /// </summary>
        public bool MaskIsDefinedOnLayer(TV7_LayerWrapper aLayer)
        {
            return GetAdaptedObject<PrimitiveImplementation>().MaskIsDefinedOnLayer(aLayer);
        }
    
        public void ResetIndex()
        {
            GetAdaptedObject<PrimitiveImplementation>().ResetIndex();
        }
    
        public string GetState_ShortDescriptorString()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_ShortDescriptorString();
        }
    
        /// <summary>
        /// Import and export are forwarded per format: the unversioned pair, versions 4, 6, 7 and
        /// 3, and the custom pad shape pair further down. The adapter never picks a version itself,
        /// so the caller decides which pair applies.
        /// </summary>
        public void Import_FromParameters(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromParameters(aParameters);
        }
    
        public void Export_ToParameters(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Export_ToParameters(aParameters);
        }
    
        /// <summary>
        /// Version 4 import; the same parameter list is used in place, and nothing is copied by the
        /// adapter.
        /// </summary>
        public void Import_FromParameters_Version4(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromParameters_Version4(aParameters);
        }
    
        public void Export_ToParameters_Version4(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Export_ToParameters_Version4(aParameters);
        }
    
        /// <summary>
        /// Version 6 import, forwarded exactly like the other versions; only the adapted method
        /// differs.
        /// </summary>
        public void Import_FromParameters_Version6(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromParameters_Version6(aParameters);
        }
    
        public void Export_ToParameters_Version6(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Export_ToParameters_Version6(aParameters);
        }
    
        /// <summary>
        /// Version 7 import, which has a matching export on the next method.
        /// </summary>
        public void Import_FromParameters_Version7(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromParameters_Version7(aParameters);
        }
    
        public void Export_ToParameters_Version7(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Export_ToParameters_Version7(aParameters);
        }
    
        /// <summary>
        /// Returns the int computed by the adapted object; the adapter applies no units and no
        /// bounds.
        /// </summary>
        public int RequiredParamterSpace()
        {
            return GetAdaptedObject<PrimitiveImplementation>().RequiredParamterSpace();
        }
    
        /// <summary>
        /// Version 3 sits after version 7 in this file. Its export is the only one that returns a
        /// bool; the others return nothing.
        /// </summary>
        public void Import_FromParameters_Version3(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromParameters_Version3(aParameters);
        }
    
        /// <summary>
        /// Passes the adapted object's bool back unchanged, so the caller can act on the version 3
        /// export result.
        /// </summary>
        public bool Export_ToParameters_Version3(IParameterList aParameters)
        {
            return GetAdaptedObject<PrimitiveImplementation>().Export_ToParameters_Version3(aParameters);
        }
    
        /// <summary>
        /// Returns the transformed primitive as an interface, or null when the adapted object
        /// returns null; aAplyExtendData is forwarded as given.
        /// </summary>
        public IPrimitiveImplementation ApplyPadTransformation(bool aAplyExtendData)
        {
            return GetAdaptedObject<PrimitiveImplementation>().ApplyPadTransformation(aAplyExtendData)?.Implementation;
        }
    
        /// <summary>
        /// Takes no arguments; the adapter does not check that ApplyPadTransformation ran before
        /// this.
        /// </summary>
        public void RevertPadTransformation()
        {
            GetAdaptedObject<PrimitiveImplementation>().RevertPadTransformation();
        }
    
        public bool IsRoom()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsRoom();
        }

        /// <summary>
        /// Both UseOwner queries are computed by the adapted object; the adapter does not look at
        /// PadOwner or any other owner itself.
        /// </summary>
        public TObjectId GetState_ObjectIdUseOwner()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_ObjectIdUseOwner();
        }
    
        public bool GetState_LockedUseOwner()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_LockedUseOwner();
        }
    
        /// <summary>
        /// The two mask-expansion queries take the same layer; one returns the amount as an int,
        /// the other a bool from its own adapted method.
        /// </summary>
        public int MaskExpansion(TV7_LayerWrapper aMaskLayer)
        {
            return GetAdaptedObject<PrimitiveImplementation>().MaskExpansion(aMaskLayer);
        }
    
        public bool HasMaskExpansion(TV7_LayerWrapper aMaskLayer)
        {
            return GetAdaptedObject<PrimitiveImplementation>().HasMaskExpansion(aMaskLayer);
        }
    
        public void NormalizeComponentRotation()
        {
            GetAdaptedObject<PrimitiveImplementation>().NormalizeComponentRotation();
        }
    
        public void RemoveFromGraphicalView()
        {
            GetAdaptedObject<PrimitiveImplementation>().RemoveFromGraphicalView();
        }
    
        public bool HasPasteMaskExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().HasPasteMaskExpansion();
        }
    
        public bool HasSolderMaskExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().HasSolderMaskExpansion();
        }
    
        /// <summary>
        /// Converts the container interface to a Container wrapper so that the adapted method works
        /// on managed types. aIsLastState and aTreatViasAsTracks pass unchanged, and the bool
        /// result comes back as is.
        /// </summary>
        public bool GetTouchingTracksArcs(IContainerImplementation aTouchingPrims, bool aIsLastState, bool aTreatViasAsTracks)
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetTouchingTracksArcs(BaseWrapper.GetManagedWrapper<Container>(aTouchingPrims), aIsLastState, aTreatViasAsTracks);
        }
    
        /// <summary>
        /// The container is converted the same way as in GetTouchingTracksArcs, and aLayer passes
        /// unchanged; this method returns nothing.
        /// </summary>
        public void GetTouchedPadVia(IContainerImplementation aNonNetPrimsToCheck, TV7_LayerWrapper aLayer)
        {
            GetAdaptedObject<PrimitiveImplementation>().GetTouchedPadVia(BaseWrapper.GetManagedWrapper<Container>(aNonNetPrimsToCheck), aLayer);
        }
    
        /// <summary>
        /// Converts to a Board wrapper, the same type used by SetInstance_OwnerBoard. The two
        /// setters forward to different members of the adapted object, and neither calls the other
        /// here.
        /// </summary>
        public void SetState_Board(IPrimitiveImplementation aBoard)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_Board(BaseWrapper.GetManagedWrapper<Board>(aBoard));
        }
    
        /// <summary>
        /// The GetState_Calculated_ getters return whatever the adapted object computes. The
        /// adapter caches nothing, so every call goes back to that object.
        /// </summary>
        public int GetState_Calculated_RoutingMinWidth()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_RoutingMinWidth();
        }
    
        public TNetTopology GetState_Calculated_Topology()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_Topology();
        }
    
        public int GetState_Calculated_RoutingViaWidth()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_RoutingViaWidth();
        }
    
        public int GetState_Calculated_ReliefConductorWidth()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_ReliefConductorWidth();
        }
    
        public int GetState_Calculated_ReliefEntries()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_ReliefEntries();
        }
    
        public int GetState_Calculated_ReliefAirGap()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_ReliefAirGap();
        }
    
        public int GetState_Calculated_PasteMaskExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_PasteMaskExpansion();
        }
    
        public bool GetState_Calculated_PasteMaskEnabled()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_PasteMaskEnabled();
        }
    
        public int GetState_Calculated_SolderMaskExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_SolderMaskExpansion();
        }
    
        public int GetState_Calculated_PowerPlaneClearance()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_PowerPlaneClearance();
        }
    
        public int GetState_Calculated_PowerPlaneReliefExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_PowerPlaneReliefExpansion();
        }
    
        /// <summary>
        /// Returns the connect style enum unchanged; the adapter maps no values.
        /// </summary>
        public TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_Calculated_PowerPlaneConnectStyle();
        }
    
        /// <summary>
        /// This pair runs in opposite directions: a double percentage in and an int expansion out,
        /// then the reverse. The conversion itself happens in the adapted object, for the given
        /// layer.
        /// </summary>
        public int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper aLayer, double aMaskPercentage)
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_MaskExpansionFromPercentageOnLayer(aLayer, aMaskPercentage);
        }
    
        public double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper aLayer, int aMaskExpansion)
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetState_MaskPercentageFromExpansionOnLayer(aLayer, aMaskExpansion);
        }

        public bool DisplayOnHiddenLayers()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DisplayOnHiddenLayers();
        }

        /// <summary>
        /// From here the flag accessors come in get/set pairs that call matching methods on the
        /// adapted object, for example PrimUsed and SetPrimUsed; the bool b is forwarded as is.
        /// </summary>
        public bool PrimUsed()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PrimUsed();
        }
    
        public void SetPrimUsed(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetPrimUsed(b);
        }
    
        /// <summary>
        /// DRCError has no setter of the same name here; the setter beside it is
        /// SetRealTimeDRCError, a differently named method on the adapted object.
        /// </summary>
        public bool DRCError()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DRCError();
        }

        public void SetRealTimeDRCError(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetRealTimeDRCError(b);
        }
    
        /// <summary>
        /// The three numbered misc flags are independent pairs; setting one does not touch the
        /// others in the adapter.
        /// </summary>
        public bool MiscFlag1()
        {
            return GetAdaptedObject<PrimitiveImplementation>().MiscFlag1();
        }
    
        public void SetMiscFlag1(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetMiscFlag1(b);
        }
    
        public bool MiscFlag2()
        {
            return GetAdaptedObject<PrimitiveImplementation>().MiscFlag2();
        }
    
        public void SetMiscFlag2(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetMiscFlag2(b);
        }
    
        public bool MiscFlag3()
        {
            return GetAdaptedObject<PrimitiveImplementation>().MiscFlag3();
        }
    
        public void SetMiscFlag3(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetMiscFlag3(b);
        }
    
        /// <summary>
        /// EnableDraw and SetEnableDraw form a method pair; they are distinct from the DynamicDraw
        /// and DrawAsPreview properties further down.
        /// </summary>
        public bool EnableDraw()
        {
            return GetAdaptedObject<PrimitiveImplementation>().EnableDraw();
        }
    
        public void SetEnableDraw(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetEnableDraw(b);
        }
    
        public bool Moveable()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Moveable();
        }
    
        public void SetMoveable(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetMoveable(b);
        }

        /// <summary>
        /// Unlike the neighbouring flags, UserRouted is a property on the adapted object, so this
        /// pair reads and assigns it instead of calling methods.
        /// </summary>
        public bool GetUserRouted()
        {
            return GetAdaptedObject<PrimitiveImplementation>().UserRouted;
        }

        public void SetUserRouted(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().UserRouted = b;
        }
    
        public bool TearDrop()
        {
            return GetAdaptedObject<PrimitiveImplementation>().TearDrop();
        }
    
        public void SetTearDrop(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetTearDrop(b);
        }
    
        /// <summary>
        /// General, top and bottom tenting are three separate pairs of adapted methods. Setting
        /// IsTenting here does not call the top or bottom setters; any link between them lies in
        /// the adapted object.
        /// </summary>
        public bool IsTenting()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsTenting();
        }
    
        public void SetIsTenting(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsTenting(b);
        }
    
        public bool IsTenting_Top()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsTenting_Top();
        }
    
        public void SetIsTenting_Top(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsTenting_Top(b);
        }
    
        public bool IsTenting_Bottom()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsTenting_Bottom();
        }
    
        public void SetIsTenting_Bottom(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsTenting_Bottom(b);
        }
    
        /// <summary>
        /// Paste enable for top and bottom are separate methods; the PasteMaskEnabled property in
        /// the Properties region is a further, separate member.
        /// </summary>
        public bool IsPasteEnabled_Top()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsPasteEnabled_Top();
        }
    
        public void SetIsPasteEnabled_Top(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsPasteEnabled_Top(b);
        }
    
        public bool IsPasteEnabled_Bottom()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsPasteEnabled_Bottom();
        }
    
        public void SetIsPasteEnabled_Bottom(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsPasteEnabled_Bottom(b);
        }
    
        /// <summary>
        /// Test-point flags for top and bottom are independent pairs; SwapFabricationTestPoint
        /// further down is forwarded on its own and does not call these setters.
        /// </summary>
        public bool IsTestPoint_Top()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsTestPoint_Top();
        }
    
        public void SetIsTestPoint_Top(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsTestPoint_Top(b);
        }
    
        public bool IsTestPoint_Bottom()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsTestPoint_Bottom();
        }
    
        public void SetIsTestPoint_Bottom(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsTestPoint_Bottom(b);
        }
    
        /// <summary>
        /// Assembly test-point flags follow the same top/bottom split; SwapAssemblyTestPoint does
        /// not route through these setters here.
        /// </summary>
        public bool IsAssyTestPoint_Top()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsAssyTestPoint_Top();
        }
    
        public void SetIsAssyTestPoint_Top(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsAssyTestPoint_Top(b);
        }
    
        public bool IsAssyTestPoint_Bottom()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsAssyTestPoint_Bottom();
        }
    
        public void SetIsAssyTestPoint_Bottom(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsAssyTestPoint_Bottom(b);
        }
    
        /// <summary>
        /// IsGroup is read-only through this adapter; no setter is exposed.
        /// </summary>
        public bool IsGroup()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsGroup();
        }
    
        /// <summary>
        /// IsKeepout has a setter here, while the keepout restrictions and KeepoutEnabled live in
        /// the Properties region as separate members.
        /// </summary>
        public bool IsKeepout()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsKeepout();
        }
    
        public void SetIsKeepout(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetIsKeepout(b);
        }
    
        /// <summary>
        /// IsSmartUnion is read-only here; the shared-union state is reached through NewSharedUnion
        /// and the vSharedUnion accessors.
        /// </summary>
        public bool IsSmartUnion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsSmartUnion();
        }
    
        public bool AllowGlobalEdit()
        {
            return GetAdaptedObject<PrimitiveImplementation>().AllowGlobalEdit();
        }
    
        public void SetAllowGlobalEdit(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetAllowGlobalEdit(b);
        }
    
        public bool PolygonOutline()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PolygonOutline();
        }
    
        public void SetPolygonOutline(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetPolygonOutline(b);
        }
    
        public bool TempLocked()
        {
            return GetAdaptedObject<PrimitiveImplementation>().TempLocked();
        }
    
        public void SetTempLocked(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetTempLocked(b);
        }
    
        /// <summary>
        /// InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension and
        /// InPolygonUnshelving share one get/set pattern. Each pair maps to its own pair of adapted
        /// methods.
        /// </summary>
        public bool InBoard()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InBoard();
        }
    
        public void SetInBoard(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetInBoard(b);
        }
    
        public bool InPolygon()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InPolygon();
        }
    
        public void SetInPolygon(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetInPolygon(b);
        }
    
        public bool InComponent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InComponent();
        }
    
        public void SetInComponent(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetInComponent(b);
        }
    
        public bool InNet()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InNet();
        }
    
        public void SetInNet(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetInNet(b);
        }
    
        public bool InCoordinate()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InCoordinate();
        }
    
        public void SetInCoordinate(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetInCoordinate(b);
        }
    
        public bool InDimension()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InDimension();
        }
    
        public void SetInDimension(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetInDimension(b);
        }
    
        /// <summary>
        /// Same pattern as the other In flags; the value goes to the adapted object's own setter
        /// method.
        /// </summary>
        public bool InPolygonUnshelving()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InPolygonUnshelving();
        }
    
        public void SetInPolygonUnshelving(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetInPolygonUnshelving(b);
        }
    
        public bool IsElectricalPrim()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsElectricalPrim();
        }
    
        /// <summary>
        /// aRequiredVersion passes through, and the answer depends only on the adapted object.
        /// </summary>
        public bool IsSaveable(TAdvPCBFileFormatVersion aRequiredVersion)
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsSaveable(aRequiredVersion);
        }
    
        /// <summary>
        /// The colour comes back as a raw uint, and the adapter does no format conversion.
        /// </summary>
        public uint GetHighLightColor()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetHighLightColor();
        }
    
        /// <summary>
        /// Each logical getter reads the adapted result's Implementation through the
        /// null-conditional, so when the adapted object returns null the caller gets null rather
        /// than an exception.
        /// </summary>
        public IGroupImplementation GetLogicalNet()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetLogicalNet()?.Implementation;
        }
    


        public IGroupImplementation GetLogicalComponent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetLogicalComponent()?.Implementation;
        }
    


        public IGroupImplementation GetLogicalPolygon()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetLogicalPolygon()?.Implementation;
        }
    


        /// <summary>
        /// The differential pair comes back as IPrimitiveImplementation while the net, component
        /// and polygon come back as IGroupImplementation, matching what their Implementation
        /// members expose.
        /// </summary>
        public IPrimitiveImplementation GetLogicalDifferentialPair()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetLogicalDifferentialPair()?.Implementation;
        }
    
        /// <summary>
        /// Origin coordinates are read separately for x and y; the adapter never combines them into
        /// a point.
        /// </summary>
        public int GetBoardOriginX()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetBoardOriginX();
        }
    
        public int GetBoardOriginY()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetBoardOriginY();
        }
    
        public bool DrawUsingViolationColor()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DrawUsingViolationColor();
        }
    
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle are forwarded one to one. The adapter does
        /// not consult HandleNeeded before CreateHandle, so a caller that wants that check must
        /// make it.
        /// </summary>
        public bool HandleNeeded()
        {
            return GetAdaptedObject<PrimitiveImplementation>().HandleNeeded();
        }
    
        public void CreateHandle()
        {
            GetAdaptedObject<PrimitiveImplementation>().CreateHandle();
        }
    
        public void DestroyHandle()
        {
            GetAdaptedObject<PrimitiveImplementation>().DestroyHandle();
        }
    
        /// <summary>
        /// ResetUniqueIds and ResetGuids are separate forwards; calling one here does not trigger
        /// the other.
        /// </summary>
        public void ResetUniqueIds()
        {
            GetAdaptedObject<PrimitiveImplementation>().ResetUniqueIds();
        }
    
        public void ResetGuids()
        {
            GetAdaptedObject<PrimitiveImplementation>().ResetGuids();
        }
    
        /// <summary>
        /// All eight preview values go through in declared order: enable, color, opacity, z,
        /// height, then sX, sY and sZ. Each keeps its int, uint or float type unchanged.
        /// </summary>
        public void SetState_Preview(bool enable, uint color, float opacity, int z, int height, float sX, float sY, float sZ)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetState_Preview(enable, color, opacity, z, height, sX, sY, sZ);
        }
    
        /// <summary>
        /// The net list is converted to a Container wrapper before the call, the same conversion
        /// used by the touching-primitive queries.
        /// </summary>
        public void GatherConnectedNets(IContainerImplementation aNetList)
        {
            GetAdaptedObject<PrimitiveImplementation>().GatherConnectedNets(BaseWrapper.GetManagedWrapper<Container>(aNetList));
        }
    
        /// <summary>
        /// The three swap methods take no arguments and forward directly; which flags they change
        /// is decided by the adapted object.
        /// </summary>
        public void SwapAssemblyTestPoint()
        {
            GetAdaptedObject<PrimitiveImplementation>().SwapAssemblyTestPoint();
        }
    
        public void SwapFabricationTestPoint()
        {
            GetAdaptedObject<PrimitiveImplementation>().SwapFabricationTestPoint();
        }
    
        public void SwapTenting()
        {
            GetAdaptedObject<PrimitiveImplementation>().SwapTenting();
        }
    
        /// <summary>
        /// The other primitive is converted to a Primitive wrapper first, so the adapted object
        /// compares managed objects; the equality rule itself is defined on that side.
        /// </summary>
        public bool IsEqualTo(IPrimitiveImplementation aPrimitive)
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsEqualTo(BaseWrapper.GetManagedWrapper<Primitive>(aPrimitive));
        }
    
        public bool HasOwnPropertiesDialog()
        {
            return GetAdaptedObject<PrimitiveImplementation>().HasOwnPropertiesDialog();
        }
    
        /// <summary>
        /// Returns the IPCB_LayerSet interface directly, with no wrapper conversion.
        /// </summary>
        public IPCB_LayerSet GetForbiddenLayers()
        {
            return GetAdaptedObject<PrimitiveImplementation>().GetForbiddenLayers();
        }

        public TV7_LayerWrapper DefaultLayerForPlacement()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DefaultLayerForPlacement();
        }
    
        /// <summary>
        /// All three TryReplaceLayer methods convert the board to a Primitive wrapper. The argument
        /// order differs: TryReplaceLayerByLayer takes the board first and the map second.
        /// </summary>
        public bool TryReplaceLayerByKind(IMechanicalLayerKindMap aLayerMap, TMechanicalLayerKind aKind, IPrimitiveImplementation aBoard)
        {
            return GetAdaptedObject<PrimitiveImplementation>().TryReplaceLayerByKind(aLayerMap, aKind, BaseWrapper.GetManagedWrapper<Primitive>(aBoard));
        }
    
        public bool TryReplaceLayerByKindMap(IMechanicalLayerKindMap aLayerMap, IPrimitiveImplementation aBoard)
        {
            return GetAdaptedObject<PrimitiveImplementation>().TryReplaceLayerByKindMap(aLayerMap, BaseWrapper.GetManagedWrapper<Primitive>(aBoard));
        }
    
        /// <summary>
        /// Returns nothing, unlike the two kind-based variants, which return the adapted object's
        /// bool.
        /// </summary>
        public void TryReplaceLayerByLayer(IPrimitiveImplementation aBoard, ILayersMap aLayerMap)
        {
            GetAdaptedObject<PrimitiveImplementation>().TryReplaceLayerByLayer(BaseWrapper.GetManagedWrapper<Primitive>(aBoard), aLayerMap);
        }
    
        public void SwitchOnManualExpansionMode(TV7_LayerWrapper aLayer)
        {
            GetAdaptedObject<PrimitiveImplementation>().SwitchOnManualExpansionMode(aLayer);
        }
    
        /// <summary>
        /// The geometric primitive is returned as the data-model interface itself, not through a
        /// wrapper's Implementation.
        /// </summary>
        public IPCBDM_GeometricPrimitive DMGeometricPrimitive()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DMGeometricPrimitive();
        }
    
        public bool InKeepoutRestriction(TKeepoutRestrictionsSet aKeepoutRestrictionsSet)
        {
            return GetAdaptedObject<PrimitiveImplementation>().InKeepoutRestriction(aKeepoutRestrictionsSet);
        }
    
        /// <summary>
        /// Converts the pad to a Pad wrapper, the only place in this adapter where the Pad type is
        /// used for a conversion.
        /// </summary>
        public void ApplyPadSpecificProperties(IPrimitiveImplementation aPad)
        {
            GetAdaptedObject<PrimitiveImplementation>().ApplyPadSpecificProperties(BaseWrapper.GetManagedWrapper<Pad>(aPad));
        }
    
        public bool IsSplitPlaneRegion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsSplitPlaneRegion();
        }
    
        public void SetKeepoutIfPrimOnKeepOutLayer()
        {
            GetAdaptedObject<PrimitiveImplementation>().SetKeepoutIfPrimOnKeepOutLayer();
        }
    
        public string HelpObjectIDStrings()
        {
            return GetAdaptedObject<PrimitiveImplementation>().HelpObjectIDStrings();
        }
    

        public bool IsData3DDefined()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsData3DDefined();
        }
    
        public void NewSharedUnion()
        {
            GetAdaptedObject<PrimitiveImplementation>().NewSharedUnion();
        }
    
        public bool NeedsToProcessSharedUnion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().NeedsToProcessSharedUnion();
        }
    
        /// <summary>
        /// The IProcPrimitive callback is turned into a managed callback by
        /// ProcPrimitiveWrapper.GetManagedCallback, a different helper from
        /// BaseWrapper.GetManagedWrapper, so callback objects follow their own conversion path.
        /// </summary>
        public void ExpandPrimitive(IProcPrimitive aProc)
        {
            GetAdaptedObject<PrimitiveImplementation>().ExpandPrimitive(ProcPrimitiveWrapper.GetManagedCallback(aProc));
        }
    
        /// <summary>
        /// HandleBeforeClear and HandleClear are two separate forwards; the adapter does not invoke
        /// one from the other, so the caller sets their order.
        /// </summary>
        public void HandleBeforeClear()
        {
            GetAdaptedObject<PrimitiveImplementation>().HandleBeforeClear();
        }
    
        public void HandleClear()
        {
            GetAdaptedObject<PrimitiveImplementation>().HandleClear();
        }
    

        /// <summary>
        /// aExpressionIndex is forwarded without a range check; any bounds rule belongs to the
        /// adapted object.
        /// </summary>
        public void ExpressionResults_Set(int aExpressionIndex, bool aExpressionResult)
        {
            GetAdaptedObject<PrimitiveImplementation>().ExpressionResults_Set(aExpressionIndex, aExpressionResult);
        }
    
        /// <summary>
        /// Uses an out parameter, so C# requires the adapted method to assign aExpressionResult on
        /// every path; the bool return is separate from that value.
        /// </summary>
        public bool ExpressionResults_Get(int aExpressionIndex, out bool aExpressionResult)
        {
            return GetAdaptedObject<PrimitiveImplementation>().ExpressionResults_Get(aExpressionIndex, out aExpressionResult);
        }
    
        /// <summary>
        /// Clearing returns the adapted object's bool unchanged.
        /// </summary>
        public bool ExpressionResults_Clear()
        {
            return GetAdaptedObject<PrimitiveImplementation>().ExpressionResults_Clear();
        }

        public void SwapLayerPairsForCustomMaskLayers()
        {
            GetAdaptedObject<PrimitiveImplementation>().SwapLayerPairsForCustomMaskLayers();
        }

        /// <summary>
        /// The custom pad shape pair uses the same IParameterList as the versioned pairs but goes
        /// to its own adapted methods.
        /// </summary>
        public void Export_ToParameters_CustomPadShape(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Export_ToParameters_CustomPadShape(aParameters);
        }

        public void Import_FromParameters_CustomPadShape(IParameterList aParameters)
        {
            GetAdaptedObject<PrimitiveImplementation>().Import_FromParameters_CustomPadShape(aParameters);
        }

        /// <summary>
        /// Reads the IsEmbeddedComponentCavity property; no setter is exposed here.
        /// </summary>
        public bool GetState_IsEmbeddedComponentCavity()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsEmbeddedComponentCavity;
        }

        #endregion ... Methods

        #region Properties ...

        /// <summary>
        /// The Properties region pairs getters and setters with members of the adapted object,
        /// mostly by reading or assigning them directly rather than calling methods.
        /// </summary>
        public bool Get_DynamicDraw()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DynamicDraw;
        }

        public void Set_DynamicDraw(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().DynamicDraw = aValue;
        }

        /// <summary>
        /// UniqueID is a string passed through as is; the adapter neither validates nor generates
        /// it, and ResetUniqueIds above is the adapted object's own operation.
        /// </summary>
        public string GetProperty_UniqueID()
        {
            return GetAdaptedObject<PrimitiveImplementation>().UniqueID;
        }

        public void SetProperty_UniqueID(string aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().UniqueID = aValue;
        }

        public bool Get_DrawAsPreview()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DrawAsPreview;
        }

        public void Set_DrawAsPreview(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().DrawAsPreview = aValue;
        }

        /// <summary>
        /// PropagationDelay is a double read and written without conversion.
        /// </summary>
        public double GetState_PropagationDelay()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PropagationDelay;
        }
    
        public void SetState_PropagationDelay(double aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PropagationDelay = aValue;
        }

        /// <summary>
        /// Setting Selected assigns the property, while SetSelectedBitField below calls a separate
        /// method; neither is routed through the other here.
        /// </summary>
        public bool GetProperty_Selected()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Selected;
        }
    
        public void SetProperty_Selected(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().Selected = b;
        }
    
        public void SetSelectedBitField(bool b)
        {
            GetAdaptedObject<PrimitiveImplementation>().SetSelectedBitField(b);
        }

        /// <summary>
        /// The layer is read and assigned as a TV7_LayerWrapper with no conversion.
        /// </summary>
        public TV7_LayerWrapper GetInstance_Layer()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Layer;
        }
    
        public void SetInstance_Layer(TV7_LayerWrapper aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Layer = aValue;
        }
    
        /// <summary>
        /// Indexes InSelectionMemory on the adapted object with aMemoryIndex; the adapter does no
        /// bounds check, so the valid range is the indexer's.
        /// </summary>
        public bool GetProperty_InSelectionMemory(int aMemoryIndex)
        {
            return GetAdaptedObject<PrimitiveImplementation>().InSelectionMemory[aMemoryIndex];
        }
    
        /// <summary>
        /// Writes through the same indexer, so reads and writes for one index meet at one slot of
        /// the adapted object.
        /// </summary>
        public void SetProperty_InSelectionMemory(int aMemoryIndex, bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().InSelectionMemory[aMemoryIndex] = aValue;
        }

        /// <summary>
        /// IsModified is read-only through this adapter; it is neither set nor cleared here.
        /// </summary>
        public bool GetIsModified()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsModified;
        }

        public bool GetProperty_IsPreRoute()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsPreRoute;
        }
    
        public void SetProperty_IsPreRoute(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().IsPreRoute = aValue;
        }
    
        /// <summary>
        /// The two dangling-end flags are read and written independently; setting one leaves the
        /// other alone in the adapter.
        /// </summary>
        public bool GetProperty_DanglingEnd1()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DanglingEnd1;
        }

        public bool GetProperty_DanglingEnd2()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DanglingEnd2;
        }
    
        public void SetProperty_DanglingEnd1(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().DanglingEnd1 = aValue;
        }
    
        public void SetProperty_DanglingEnd2(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().DanglingEnd2 = aValue;
        }

        /// <summary>
        /// The dashed and hatched hollow-draw flags are two separate properties; the adapter does
        /// not clear one when the other is set.
        /// </summary>
        public bool GetProperty_ForceHollowDashedDraw()
        {
            return GetAdaptedObject<PrimitiveImplementation>().ForceHollowDashedDraw;
        }
    
        public void SetProperty_ForceHollowDashedDraw(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().ForceHollowDashedDraw = aValue;
        }

        public bool GetProperty_ForceHollowHatchedDraw()
        {
            return GetAdaptedObject<PrimitiveImplementation>().ForceHollowHatchedDraw;
        }
    
        public void SetProperty_ForceHollowHatchedDraw(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().ForceHollowHatchedDraw = aValue;
        }

        /// <summary>
        /// WasInBoard is read-only here; compare InBoard and SetInBoard, which are methods on the
        /// adapted object.
        /// </summary>
        public bool GetProperty_WasInBoard()
        {
            return GetAdaptedObject<PrimitiveImplementation>().WasInBoard;
        }

        /// <summary>
        /// Maps to PrimitiveInBackground on the adapted object, a different name from the
        /// interface's InBackground.
        /// </summary>
        public bool GetProperty_InBackground()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PrimitiveInBackground;
        }
    
        public void SetProperty_InBackground(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PrimitiveInBackground = aValue;
        }
    
        public IMechanicalLayerKindMap GetState_LayerKindMap()
        {
            return GetAdaptedObject<PrimitiveImplementation>().LayerKindMap;
        }
    
        public void SetState_LayerKindMap(IMechanicalLayerKindMap aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().LayerKindMap = aValue;
        }

        /// <summary>
        /// DMPrimitive is read-only here and returned as the data-model interface, without a
        /// wrapper.
        /// </summary>
        public IPCBDM_Primitive GetProperty_DMPrimitive()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DMPrimitive;
        }
    
        /// <summary>
        /// PadOwner is converted to and from a Primitive wrapper, the same path used for
        /// SharedUnionOwner and the connected-primitive links.
        /// </summary>
        public IPrimitiveImplementation GetState_PadOwner()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PadOwner?.Implementation;
        }
    
        public void SetState_PadOwner(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PadOwner = BaseWrapper.GetManagedWrapper<Primitive>(aValue);
        }

        /// <summary>
        /// ObjectID is read-only through this adapter.
        /// </summary>
        public TObjectId GetInstance_ObjectID()
        {
            return GetAdaptedObject<PrimitiveImplementation>().ObjectID;
        }
    
        public bool GetQueuedForRedraw()
        {
            return GetAdaptedObject<PrimitiveImplementation>().QueuedForRedraw;
        }
    
        public void SetQueuedForRedraw(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().QueuedForRedraw = aValue;
        }
    
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vLibComponent, vDimension and vNet accessors all
        /// convert between IGroupImplementation and a Group wrapper; a null wrapper reads back as
        /// null through the null-conditional.
        /// </summary>
        public IGroupImplementation GetOperState_vPolygon()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vPolygon?.Implementation;
        }
    
        public void SetOperState_vPolygon(IGroupImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vPolygon = BaseWrapper.GetManagedWrapper<Group>(aValue);
        }
    
        public IGroupImplementation GetOperState_vComponent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vComponent?.Implementation;
        }
    
        public void SetOperState_vComponent(IGroupImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vComponent = BaseWrapper.GetManagedWrapper<Group>(aValue);
        }

        public IGroupImplementation GetOperState_vCoordinate()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vCoordinate?.Implementation;
        }
    
        public void SetOperState_vCoordinate(IGroupImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vCoordinate = BaseWrapper.GetManagedWrapper<Group>(aValue);
        }
    
        public IGroupImplementation GetOperState_vLibComponent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vLibComponent?.Implementation;
        }
    
        public void SetOperState_vLibComponent(IGroupImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vLibComponent = BaseWrapper.GetManagedWrapper<Group>(aValue);
        }

        public IGroupImplementation GetOperState_vDimension()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vDimension?.Implementation;
        }
    
        public void SetOperState_vDimension(IGroupImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vDimension = BaseWrapper.GetManagedWrapper<Group>(aValue);
        }
    
        /// <summary>
        /// The accessor name says FFPGAPin, but it reads FPGAPin; the IntPtr is forwarded without
        /// interpretation.
        /// </summary>
        public IntPtr GetOperState_FFPGAPin()
        {
            return GetAdaptedObject<PrimitiveImplementation>().FPGAPin;
        }
    
        public void SetOperState_FFPGAPin(IntPtr aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().FPGAPin = aValue;
        }
    
        public int GetOperState_SubPolyIndex()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SubPolyIndex;
        }
    
        public void SetOperState_SubPolyIndex(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SubPolyIndex = aValue;
        }
    
        /// <summary>
        /// Timestamps are uint values passed through unchanged; the adapter sets no clock value of
        /// its own.
        /// </summary>
        public uint GetOperState_DeletionTimestamp()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DeletionTimestamp;
        }
    
        public void SetOperState_DeletionTimestamp(uint aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().DeletionTimestamp = aValue;
        }

        public uint GetOperState_TouchTimestamp()
        {
            return GetAdaptedObject<PrimitiveImplementation>().TouchTimestamp;
        }
    
        public void SetOperState_TouchTimestamp(uint aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().TouchTimestamp = aValue;
        }
    
        /// <summary>
        /// Violations converts between IContainerImplementation and a Container wrapper, in the
        /// same way as the container arguments of the methods above.
        /// </summary>
        public IContainerImplementation GetOperState_Violations()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Violations?.Implementation;
        }
    
        public void SetOperState_Violations(IContainerImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Violations = BaseWrapper.GetManagedWrapper<Container>(aValue);
        }
    
        /// <summary>
        /// Passed as the IPCB_SharedUnion interface itself, with no wrapper conversion, unlike
        /// SharedUnionOwner just below.
        /// </summary>
        public IPCB_SharedUnion GetOperState_vSharedUnion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vSharedUnion;
        }
    
        public void SetOperState_vSharedUnion(IPCB_SharedUnion aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vSharedUnion = aValue;
        }
    
        public IPrimitiveImplementation GetOperState_SharedUnionOwner()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SharedUnionOwner?.Implementation;
        }
    
        public void SetOperState_SharedUnionOwner(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SharedUnionOwner = BaseWrapper.GetManagedWrapper<Primitive>(aValue);
        }

        /// <summary>
        /// vNext, vPrev and vTail are read as interfaces and written as Primitive wrappers. Each
        /// setter updates only the one link named, so keeping neighbouring links consistent is up
        /// to the caller or the adapted object.
        /// </summary>
        public IPrimitiveImplementation GetProperty_VNext()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vNext?.Implementation;
        }

        public IPrimitiveImplementation GetProperty_VPrev()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vPrev?.Implementation;
        }

        public IPrimitiveImplementation GetProperty_VTail()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vTail?.Implementation;
        }

        /// <summary>
        /// Data3D is read-only here and returned through its Implementation, or as null when the
        /// adapted object holds none.
        /// </summary>
        public I3DDataImplementation GetProperty_3DData()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Data3D?.Implementation;
        }
    
        public void SetProperty_VNext(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vNext = BaseWrapper.GetManagedWrapper<Primitive>(aValue);
        }
    
        public void SetProperty_VPrev(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vPrev = BaseWrapper.GetManagedWrapper<Primitive>(aValue);
        }
    
        public void SetProperty_VTail(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vTail = BaseWrapper.GetManagedWrapper<Primitive>(aValue);
        }
    
        public IGroupImplementation GetOperState_vNet()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vNet?.Implementation;
        }
    
        public void SetOperState_vNet(IGroupImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vNet = BaseWrapper.GetManagedWrapper<Group>(aValue);
        }
    
        /// <summary>
        /// The interface calls this UnionIndex, but the adapted member is UnionID; both directions
        /// use that member.
        /// </summary>
        public int GetOperState_UnionIndex()
        {
            return GetAdaptedObject<PrimitiveImplementation>().UnionID;
        }
    
        public void SetOperState_UnionIndex(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().UnionID = aValue;
        }

        public uint GetOperState_CreationTimestamp()
        {
            return GetAdaptedObject<PrimitiveImplementation>().CreationTimestamp;
        }
    
        public void SetOperState_CreationTimestamp(uint aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().CreationTimestamp = aValue;
        }
    
        /// <summary>
        /// KeepoutRestrictions is read and assigned as a set value; the separate KeepoutEnabled
        /// below has no setter here.
        /// </summary>
        public TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions()
        {
            return GetAdaptedObject<PrimitiveImplementation>().KeepoutRestrictions;
        }
    
        public void SetProperty_KeepoutRestrictions(TKeepoutRestrictionsSet aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().KeepoutRestrictions = aValue;
        }
    
        public bool Get_KeepoutEnabled()
        {
            return GetAdaptedObject<PrimitiveImplementation>().KeepoutEnabled;
        }
    
        /// <summary>
        /// DRCState and DRCErrorColor are read-only, and the colour is returned as a raw uint.
        /// </summary>
        public TDRCState GetDRCState()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DRCState;
        }
    
        public uint GetDRCErrorColor()
        {
            return GetAdaptedObject<PrimitiveImplementation>().DRCErrorColor;
        }
    
        /// <summary>
        /// Paste-mask settings come in plain, Direct and Manual forms, each a separate property on
        /// the adapted object. The adapter derives none from another, so any precedence among them
        /// is decided in PrimitiveImplementation.
        /// </summary>
        public bool GetState_PasteMaskEnabled()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskEnabled;
        }
    
        public void SetState_PasteMaskEnabled(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskEnabled = aValue;
        }
    
        /// <summary>
        /// The Direct mode property is separate from PasteMaskExpansionMode further down; each
        /// accessor pair touches only its own member.
        /// </summary>
        public TMaskExpansionMode GetState_PasteMaskExpansionModeDirect()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskExpansionModeDirect;
        }
    
        public void SetState_PasteMaskExpansionModeDirect(TMaskExpansionMode aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskExpansionModeDirect = aValue;
        }
    
        public int GetState_PasteMaskExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskExpansion;
        }
    
        public void SetState_PasteMaskExpansion(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskExpansion = aValue;
        }
    
        public bool GetState_PasteMaskManualEnabled()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualEnabled;
        }

        public void SetState_PasteMaskManualEnabled(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualEnabled = aValue;
        }
    
        /// <summary>
        /// Manual expansion has both a Direct and a plain form; this pair uses the Direct one.
        /// </summary>
        public int GetState_PasteMaskManualExpansionDirect()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualExpansionDirect;
        }
    
        public void SetState_PasteMaskManualExpansionDirect(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualExpansionDirect = aValue;
        }
    
        public int GetState_PasteMaskManualExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualExpansion;
        }
    
        public void SetState_PasteMaskManualExpansion(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualExpansion = aValue;
        }
    
        /// <summary>
        /// Percent values are doubles and expansion values are ints; the adapter converts nothing
        /// between them.
        /// </summary>
        public bool GetState_PasteMaskUsePercent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskUsePercent;
        }
    
        public void SetState_PasteMaskUsePercent(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskUsePercent = aValue;
        }
    
        public double GetState_PasteMaskPercent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskPercent;
        }
    
        public void SetState_PasteMaskPercent(double aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskPercent = aValue;
        }
    
        public bool GetState_PasteMaskManualUsePercent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualUsePercent;
        }
    
        public void SetState_PasteMaskManualUsePercent(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualUsePercent = aValue;
        }
    
        public double GetState_PasteMaskManualPercent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualPercent;
        }
    
        public void SetState_PasteMaskManualPercent(double aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskManualPercent = aValue;
        }
    
        public TMaskExpansionMode GetState_PasteMaskExpansionMode()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PasteMaskExpansionMode;
        }
    
        public void SetState_PasteMaskExpansionMode(TMaskExpansionMode aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PasteMaskExpansionMode = aValue;
        }
    
        /// <summary>
        /// The solder-mask accessors follow the same Direct and Manual pattern as the paste-mask
        /// ones, with each pair mapping to one property.
        /// </summary>
        public TMaskExpansionMode GetState_SolderMaskExpansionModeDirect()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SolderMaskExpansionModeDirect;
        }
    
        public void SetState_SolderMaskExpansionModeDirect(TMaskExpansionMode aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SolderMaskExpansionModeDirect = aValue;
        }

        public int GetState_SolderMaskManualExpansionDirect()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SolderMaskManualExpansionDirect;
        }

        public void SetState_SolderMaskManualExpansionDirect(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SolderMaskManualExpansionDirect = aValue;
        }
    
        public int GetState_SolderMaskExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SolderMaskExpansion;
        }
    
        public void SetState_SolderMaskExpansion(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SolderMaskExpansion = aValue;
        }

        public int GetState_SolderMaskManualExpansion()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SolderMaskManualExpansion;
        }

        public void SetState_SolderMaskManualExpansion(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SolderMaskManualExpansion = aValue;
        }

        public TMaskExpansionMode GetState_SolderMaskExpansionMode()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SolderMaskExpansionMode;
        }

        public void SetState_SolderMaskExpansionMode(TMaskExpansionMode aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SolderMaskExpansionMode = aValue;
        }

        /// <summary>
        /// IsModifying is read and written directly, and the modify methods above never touch it in
        /// the adapter.
        /// </summary>
        public bool GetOperState_IsModifying()
        {
            return GetAdaptedObject<PrimitiveImplementation>().IsModifying;
        }
    
        public void SetOperState_IsModifying(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().IsModifying = aValue;
        }
    
        /// <summary>
        /// SelectionMemoryFlags is a byte passed whole; the per-index InSelectionMemory accessors
        /// above go through an indexer instead.
        /// </summary>
        public byte GetOperState_SelectionMemoryFlags()
        {
            return GetAdaptedObject<PrimitiveImplementation>().SelectionMemoryFlags;
        }
    
        public void SetOperState_SelectionMemoryFlags(byte aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().SelectionMemoryFlags = aValue;
        }
    
        /// <summary>
        /// The back and forward connected-primitive links both convert through Primitive wrappers,
        /// and each setter changes only its own link.
        /// </summary>
        public IPrimitiveImplementation GetOperState_BackConnectedPrim()
        {
            return GetAdaptedObject<PrimitiveImplementation>().BackConnectedPrim?.Implementation;
        }
    
        public void SetOperState_BackConnectedPrim(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().BackConnectedPrim = BaseWrapper.GetManagedWrapper<Primitive>(aValue);
        }
    
        public IPrimitiveImplementation GetOperState_ForwardConnectedPrim()
        {
            return GetAdaptedObject<PrimitiveImplementation>().ForwardConnectedPrim?.Implementation;
        }
    
        public void SetOperState_ForwardConnectedPrim(IPrimitiveImplementation aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().ForwardConnectedPrim = BaseWrapper.GetManagedWrapper<Primitive>(aValue);
        }
    
        /// <summary>
        /// The interface calls this ConnectiveNode, while the adapted member is vConnectiveNode;
        /// the IntPtr is passed without interpretation.
        /// </summary>
        public IntPtr GetOperState_ConnectiveNode()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vConnectiveNode;
        }
    
        public void SetOperState_ConnectiveNode(IntPtr aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vConnectiveNode = aValue;
        }
    
        /// <summary>
        /// Colour as uint and opacity as float are forwarded as given, with no range check.
        /// </summary>
        public uint GetOperState_PreviewColor()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PreviewColor;
        }
    
        public void SetOperState_PreviewColor(uint aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PreviewColor = aValue;
        }
    
        public float GetOperState_PreviewOpacity()
        {
            return GetAdaptedObject<PrimitiveImplementation>().PreviewOpacity;
        }
    
        public void SetOperState_PreviewOpacity(float aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().PreviewOpacity = aValue;
        }

        /// <summary>
        /// Assigns the whole value to BitField1 rather than combining it with the old bits: passing
        /// 4 hands the property exactly 4, not the old value with 4 added.
        /// </summary>
        public void SetBitField1(ushort aMask)
        {
            GetAdaptedObject<PrimitiveImplementation>().BitField1 = aMask;
        }

        /// <summary>
        /// Bitfield2 and Bitfield3 use a lower-case f on the adapted object, unlike BitField1.
        /// </summary>
        public void SetBitField2(byte aMask)
        {
            GetAdaptedObject<PrimitiveImplementation>().Bitfield2 = aMask;
        }

        public void SetBitField3(ushort aMask)
        {
            GetAdaptedObject<PrimitiveImplementation>().Bitfield3 = aMask;
        }

        /// <summary>
        /// The getter names differ in style, GetBitField1 against GetState_BitField2 and
        /// GetState_BitField3, but each reads the matching property.
        /// </summary>
        public ushort GetBitField1()
        {
            return GetAdaptedObject<PrimitiveImplementation>().BitField1;
        }
    
        public byte GetState_BitField2()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Bitfield2;
        }
    
        public ushort GetState_BitField3()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Bitfield3;
        }
    
        /// <summary>
        /// The interface calls this IndexForSave, while the adapted member is vIndexForSave.
        /// </summary>
        public int GetState_IndexForSave()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vIndexForSave;
        }
    
        public void SetState_IndexForSave(int aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vIndexForSave = aValue;
        }
    
        public bool GetState_InDRCCheck()
        {
            return GetAdaptedObject<PrimitiveImplementation>().InDRCCheck;
        }
    
        public void SetState_InDRCCheck(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().InDRCCheck = aValue;
        }
    
        /// <summary>
        /// LocalUniqueID is read-only here and is a uint, separate from the string UniqueID
        /// property.
        /// </summary>
        public uint GetState_LocalUniqueID()
        {
            return GetAdaptedObject<PrimitiveImplementation>().LocalUniqueID;
        }
    
        /// <summary>
        /// vIndex and vTag are ushort values with separate setters; the adapter does not check
        /// their range.
        /// </summary>
        public ushort GetState_vIndex()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vIndex;
        }
    
        public ushort GetState_vTag()
        {
            return GetAdaptedObject<PrimitiveImplementation>().vTag;
        }
    
        public void SetState_vIndex(ushort aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vIndex = aValue;
        }
    
        public void SetState_vTag(ushort aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().vTag = aValue;
        }
    
        /// <summary>
        /// Enabled, Enabled_Direct and the per-owner Enabled_v flags are separate properties. The
        /// adapter does not combine them, so how the overall Enabled value relates to the others is
        /// decided by the adapted object.
        /// </summary>
        public bool GetProperty_Enabled()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Enabled;
        }
    
        public bool GetProperty_Enabled_Direct()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Enabled_Direct;
        }

        public bool GetProperty_Enabled_vNet()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Enabled_vNet;
        }

        public bool GetProperty_Enabled_vPolygon()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Enabled_vPolygon;
        }

        public bool GetProperty_Enabled_vComponent()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Enabled_vComponent;
        }

        public bool GetProperty_Enabled_vCoordinate()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Enabled_vCoordinate;
        }

        public bool GetProperty_Enabled_vDimension()
        {
            return GetAdaptedObject<PrimitiveImplementation>().Enabled_vDimension;
        }

        /// <summary>
        /// Setting Enabled here assigns only that property; whether the Direct or per-owner flags
        /// change as well is up to the adapted object's setter.
        /// </summary>
        public void SetProperty_Enabled(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Enabled = aValue;
        }
    
        public void SetProperty_Enabled_Direct(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Enabled_Direct = aValue;
        }

        public void SetProperty_Enabled_vNet(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Enabled_vNet = aValue;
        }

        public void SetProperty_Enabled_vPolygon(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Enabled_vPolygon = aValue;
        }

        public void SetProperty_Enabled_vComponent(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Enabled_vComponent = aValue;
        }

        public void SetProperty_Enabled_vCoordinate(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Enabled_vCoordinate = aValue;
        }
    
        public void SetProperty_Enabled_vDimension(bool aValue)
        {
            GetAdaptedObject<PrimitiveImplementation>().Enabled_vDimension = aValue;
        }
        #endregion ... Properties
    }
}
