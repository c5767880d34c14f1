using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB;

/// <summary>
/// Interface definition for the IPCB_MatchedNetLengthsViolation Interface
/// </summary>
[ComVisible(true)]
[Guid("72A30FCC-59D4-4915-8737-B1B3A6A565D4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_MatchedNetLengthsViolation : IPCB_Violation, IPCB_Primitive
{
    /// <summary>
    /// Return the board interface for this primitive. Returns nil before the primitive is connected to a
    /// board object or added to a memory only board.
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Board GetState_Board();

    /// <summary>
    /// Return the unique identifier for the primitive. This identifier will be different for
    /// each session. Use this property to speed up comparison of primitives.
    /// </summary>

    TObjectId GetState_ObjectID();

    /// <summary>
    /// Return the layer this primitive is on
    /// </summary>

    TV6_Layer GetState_Layer();

    /// <summary>
    /// Return a boolean value that indicates the selected state of a primitive.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Selected();

    /// <summary>
    /// Set the selected state of a primitive
    /// </summary>

    void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

    /// <summary>
    /// Return the boolean to determine whether the topology of the net that this primitive is connected to
    /// is from a blind route (prerouted) or from actual routing (postroute a regular routing)
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPreRoute();

    /// <summary>
    /// Set the prerouting property of the primitive.
    /// </summary>

    void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
    /// <summary>
    /// Members of this IUnknown-based interface are called by vtable slot, so their order in the
    /// declaration must match the native layout; inserting, removing or reordering any method
    /// shifts every later slot and makes calls land on the wrong native function. The boolean is
    /// marshalled as a single byte, so changing or dropping the I1 attribute would read the wrong
    /// width from the native side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InSelectionMemory(int argIndex);
    /// <summary>
    /// The index selects which selection memory slot is written; the value is marshalled as a
    /// one-byte boolean to match the getter.
    /// </summary>
    void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a boolean indicating whether the primitive has a reference to the pad cache
    /// object based on the original pad.  If the primitive references a pad cache object,
    /// its IsPrimitiveInPad flag has also been set to True, otherwise, it has been set False.
    /// For internal use in Pads
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PadCacheRobotFlag();

    /// <summary>
    /// Sets a boolean indicating whether the primitive has a reference to the pad cache
    /// object based on the original pad.  For internal use in Pads
    /// </summary>

    void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of the Enabled of the Primitive (used in objects what have a DRC-rule).
    /// Result is true if the object can generate DRC clearance violation.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Enabled();

    /// <summary>
    /// Sets a Enabled of the Primitive.
    /// Pass true to parameter to make the object capable of generating of DRC-problem.
    /// </summary>

    void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of directly controlled flag (not via vObject-s).
    /// That means, result is true if enabled flag was set explicitly.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Enabled_Direct();

    /// <summary>
    /// Sets a state of directly controlled flag (not via vObject-s).
    /// Pass "true" to really enable object.
    /// </summary>

    void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of altered vNet flag.
    /// This flag will affect all primitives which are in any altered logical object.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Enabled_vNet();

    /// <summary>
    /// Sets a state of vNet.
    /// This flag affects all primitives which are in any altered logical object.
    /// </summary>

    void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of vPolygon.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Enabled_vPolygon();

    /// <summary>
    /// Sets a state of vPolygon.
    /// </summary>

    void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of vComponent flag
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Enabled_vComponent();

    /// <summary>
    /// Sets a state of vComponent flag</summary>

    void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of vCoordinate flag
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Enabled_vCoordinate();

    /// <summary>
    /// Sets a state of vCoordinate flag
    /// </summary>

    void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of vDimension flag
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Enabled_vDimension();

    /// <summary>
    /// Sets a state of vDimension flag
    /// </summary>

    void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of Used flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Used();

    /// <summary>
    /// Sets a state of Used flag.
    /// </summary>

    void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of DRCError flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DRCError();

    /// <summary>
    /// Sets a state of DRCError flag.
    /// </summary>

    void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of MiscFlag1 flag. Innner use.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_MiscFlag1();

    /// <summary>
    /// Sets a state of MiscFlag1 flag.
    /// </summary>

    void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of MiscFlag2 flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_MiscFlag2();

    /// <summary>
    /// Sets a state of MiscFlag2 flag.
    /// </summary>

    void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of MiscFlag3 flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_MiscFlag3();

    /// <summary>
    /// Sets a state of MiscFlag3 flag.
    /// </summary>

    void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of enableDraw_ flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_EnableDraw();

    /// <summary>
    /// Sets a state of enableDraw_ flag.
    /// </summary>

    void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of allow_moving flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Moveable();

    /// <summary>
    /// Sets a state of allow_moving flag.
    /// </summary>

    void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of ARouteProtected flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_UserRouted();

    /// <summary>
    /// Sets a state of ARouteProtected flag.
    /// </summary>

    void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of TearDrop flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_TearDrop();

    /// <summary>
    /// Sets a state of TearDrop flag.
    /// </summary>

    void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsTenting flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsTenting();

    /// <summary>
    /// Sets a state of IsTenting flag.
    /// </summary>

    void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsTenting_Top flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsTenting_Top();

    /// <summary>
    /// Sets a state of IsTenting_Top flag.
    /// </summary>

    void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsTenting_Bottom flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsTenting_Bottom();

    /// <summary>
    /// Sets a state of IsTenting_Bottom flag.
    /// </summary>

    void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsTestPoint_Top flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsTestPoint_Top();

    /// <summary>
    /// Sets a state of IsTestPoint_Top flag.
    /// </summary>

    void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsTestPoint_Bottom flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsTestPoint_Bottom();

    /// <summary>
    /// Sets a state of IsTestPoint_Bottom flag.
    /// </summary>

    void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsAssyTestPoint_Top flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsAssyTestPoint_Top();

    /// <summary>
    /// Sets a state of IsAssyTestPoint_Top flag.
    /// </summary>

    void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsAssyTestPoint_Bottom flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsAssyTestPoint_Bottom();

    /// <summary>
    /// Sets a state of IsAssyTestPoint_Bottom flag.
    /// </summary>

    void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of IsKeepout flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsKeepout();

    /// <summary>
    /// Sets a state of IsKeepout flag.
    /// </summary>

    void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of AllowGlobalEdit flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AllowGlobalEdit();

    /// <summary>
    /// Sets a state of AllowGlobalEdit flag.
    /// </summary>

    void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of PolygonOutline flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PolygonOutline();

    /// <summary>
    /// Sets a state of PolygonOutline flag.
    /// </summary>

    void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of InBoard flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InBoard();

    /// <summary>
    /// Sets a state of InBoard flag.
    /// </summary>

    void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of InPolygon flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InPolygon();

    /// <summary>
    /// Sets a state of InPolygon flag.
    /// </summary>

    void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of InComponent flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InComponent();

    /// <summary>
    /// Sets a state of InComponent flag.
    /// </summary>

    void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of InNet flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InNet();

    /// <summary>
    /// Sets a state of InNet flag.
    /// </summary>

    void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of InCoordinate flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InCoordinate();

    /// <summary>
    /// Sets a state of InCoordinate flag.
    /// </summary>

    void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of InDimension flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDimension();

    /// <summary>
    /// Sets a state of InDimension flag.
    /// </summary>

    void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Gets a state of DrawAsPreview flag.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DrawAsPreview();

    /// <summary>
    /// Sets a state of DrawAsPreview flag.
    /// </summary>

    void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Marshalled as a one-byte boolean like the other flag getters on this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsElectricalPrim();

    /// <summary>
    /// Set the board for this primitive
    /// </summary>

    void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

    /// <summary>
    /// Set the layer for the primitive.
    /// </summary>

    void SetState_Layer(TV6_Layer argLayer);

    /// <summary>
    /// Gets the type of the primitive in a string format. Use this for debugging - not intended for UI strings.
    /// </summary>

    string GetState_ObjectIDString();

    /// <summary>
    /// Returns a textual identifier of the object a string not intended for UI display
    /// </summary>

    string GetState_Identifier();

    /// <summary>
    /// Returns a descriptor string of the object
    /// </summary>

    string GetState_DescriptorString();

    /// <summary>
    ///  Return a detailed string identifying the object and its state
    /// </summary>

    string GetState_DetailString();

    /// <summary>
    /// Returns the unique id of this object.
    /// </summary>

    string GetState_UniqueId();

    /// <summary>
    /// Returns the old internal handle of the object
    /// </summary>

    string GetState_Handle();

    /// <summary>
    /// Sets the UniqueID property to the designated value
    /// </summary>

    void SetState_UniqueID([In] string argValue);

    /// <summary>
    /// Gets an index that is unique from an ObjectId
    /// </summary>

    ushort GetState_Index();

    /// <summary>
    /// Sets an index that is unique from an ObjectId. This
    /// sets the ObjectId part of an IPCB_Primitive.
    /// </summary>

    void SetState_Index(ushort argIndex);
    /// <summary>
    /// The union index is a plain integer and has no type of its own to restrict its range.
    /// </summary>
    int GetState_UnionIndex();
    /// <summary>
    /// Stores the union index read back by GetState_UnionIndex.
    /// </summary>
    void SetState_UnionIndex(int argValue);

    /// <summary>
    /// Returns the connect style for a pad if it is in the power plane net
    /// </summary>

    TPlaneConnectStyle GetState_PowerPlaneConnectStyle();

    /// <summary>
    /// Returns the conductor width of the spoke for a pad in a power plane.
    /// </summary>

    int GetState_ReliefConductorWidth();

    /// <summary>
    ///  Returns the number of conductors for a one pad in a power plane
    /// </summary>

    int GetState_ReliefEntries();

    /// <summary>
    /// Defines the size of the air gap that is used to isolate the touching parts of a thermral relief
    /// </summary>

    int GetState_ReliefAirGap();

    /// <summary>
    /// Gets how much bigger than the pad the paste mask is.  In normal mode, this is negative since the paste mask is usually smaller then the pad it's on.
    /// </summary>

    int GetState_PasteMaskExpansion();

    /// <summary>
    /// Gets how much bigger than the pad the solder mask is.
    /// </summary>

    int GetState_SolderMaskExpansion();

    /// <summary>
    ///  Gets the Power Plane  Clearance for this pad is in the power plane net
    /// </summary>

    int GetState_PowerPlaneClearance();

    /// <summary>
    /// Gets the Power Plane Relief Expansion for this pad is in the power plane net
    /// </summary>

    int GetState_PowerPlaneReliefExpansion();

    /// <summary>
    ///  Returns the logical net interface that this object is connected to in the PCB Document
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Net GetState_Net();

    /// <summary>
    /// Returns the logical component interface that this object is on in the PCB Document
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Component GetState_Component();

    /// <summary>
    /// Returns the logical polygon interface that this object is connected to in the PCB Document
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Polygon GetState_Polygon();

    /// <summary>
    /// Returns the logical coordinate interface that this primitive belongs to in the PCB Document
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Coordinate GetState_Coordinate();

    /// <summary>
    /// Returns the logical dimension interface that this primitive is part of in the PCB Document
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Dimension GetState_Dimension();

    /// <summary>
    /// Returns an identifier for a viewable rootobject high level object that
    /// this object belongs to. For example a net, component, polygon, coordinate,
    /// dimension.
    /// </summary>

    TViewableObjectID GetState_ViewableObjectID();
    /// <summary>
    /// Each of these setters links the primitive to one logical owner; they pair with the matching
    /// GetState getters declared above.
    /// </summary>
    void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
    /// <summary>
    /// Pairs with GetState_Component.
    /// </summary>
    void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
    /// <summary>
    /// Pairs with GetState_Polygon.
    /// </summary>
    void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
    /// <summary>
    /// Pairs with GetState_Coordinate.
    /// </summary>
    void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
    /// <summary>
    /// Pairs with GetState_Dimension.
    /// </summary>
    void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);

    /// <summary>
    /// Grab raw address of the object via QI before pointer is available to C/C++
    /// </summary>

    IntPtr I_ObjectAddress();

    /// <summary>
    /// Retrieve the smallest rectangular coordinate frame that bounds the primitive.
    /// </summary>

    Basic.TCoordRect BoundingRectangle();

    /// <summary>
    /// Retrieve the coordinate frame used for selecting bounds for the primitive.
    /// </summary>

    Basic.TCoordRect BoundingRectangleForSelection();

    /// <summary>
    /// Retrieve the coordinate frame _including Outlines that bounds the primitive.
    /// normally this is just the normal bounding rect. Polygons can ovveride this.
    /// </summary>

    Basic.TCoordRect BoundingRectangleForPainting();

    /// <summary>
    /// Marshalled as a one-byte boolean, like the other boolean results here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsHidden();

    /// <summary>
    /// Return a boolean to indicate whether the primitive is a free standing primitive. A free primitive is
    /// not related to a component or a rule in any way. The object does exist in a primitive container
    /// known by the board however.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFreePrimitive();

    /// <summary>
    /// returns True if the specified primitive can be saved in the undo/redo
    /// buffer using the required pcb format
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(TAdvPCBFileFormatVersion argVer);

    /// <summary>
    ///  PCB Document interface functions
    /// Move the primitive from user origin by X and Y value.
    /// </summary>

    void MoveByXY(int argX, int argY);

    /// <summary>
    ///  Move the primitive from user origin to absolute X and Y value.
    /// </summary>

    void MoveToXY(int argX, int argY);

    /// <summary>
    /// Rotate the primitive from user origin by the given angle.
    /// </summary>

    void RotateBy(double argngle);

    /// <summary>
    ///  Flip the primitive.
    /// </summary>

    void FlipXY(int argxis, TMirrorOperation argMirrOp);

    /// <summary>
    /// Use FlipXY instead..
    /// </summary>

    void Mirror(int argxis, TMirrorOperation argMirrOp);

    /// <summary>
    ///  Swap layers if applicable with its counterpart.
    /// </summary>

    void SwapLayerPairs();

    /// <summary>
    /// Refresh the primitive's graphical representation on screen with its
    /// current state.
    /// </summary>

    void GraphicallyInvalidate();

    /// <summary>
    /// Start the modification cycle for the primitive. This should not normally required
    /// However in some instances where a primitive is modified separate from the board or
    /// classes that handle it ie vComponent etc you may need to call
    /// </summary>

    void BeginModify();

    /// <summary>
    /// End the Modification cycle for he primitive. This registers the changes since BeginModify was called
    /// For the appropriate undo and update logic in the PCB Engine
    /// </summary>

    void EndModify();

    /// <summary>
    /// Restore the state of the primitive since the last modification cycle ocurred.
    /// </summary>

    void CancelModify();

    /// <summary>
    /// Export the state of a primitive into a parameter block for loading later or exchange with another inteface via reflection.
    /// </summary>

    void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

    /// <summary>
    /// return the required storage needed by Export_ToParameters
    /// </summary>

    int RequiredParamterSpace();
    /// <summary>
    /// Sets the layer using the V7 layer type, alongside SetState_Layer, which takes the V6 layer
    /// type.
    /// </summary>
    void SetState_V7Layer(Basic.TV7_Layer argL);

    /// <summary>
    /// Return the V7 based PCB layer.
    /// </summary>

    Basic.TV7_Layer GetState_V7Layer();

    /// <summary>
    /// Retrieve the smallest rectangular coordinate frame that bounds the
    /// primitive in context of any enclosed primitives used by iterators
    /// and also used currently for placing documents in their current top left
    /// position.
    /// </summary>

    Basic.TCoordRect BoundingRectangleChildren();

    /// <summary>
    /// Returns the copy through the base primitive interface, so callers must query for the
    /// violation interface themselves if they need its members.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive Replicate();
    /// <summary>
    /// All eight preview values are passed in a single call, so the argument order has to match the
    /// native signature exactly; the color travels as an unsigned 32-bit value and the opacity and
    /// scale values as single-precision floats.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
    /// <summary>
    ///  Gets the name of this object
    /// </summary>

    string GetState_Name();
    /// <summary>
    /// Returns the rule as a base primitive interface rather than a more specific rule type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetState_Rule();
    /// <summary>
    /// Primitive1 and Primitive2 are the two primitives this violation refers to, both returned as
    /// base primitive interfaces.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetState_Primitive1();
    /// <summary>
    /// Pairs with GetState_Primitive1 as the second of the two primitives.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetState_Primitive2();
    /// <summary>
    /// Pairs with SetState_Description, declared further down.
    /// </summary>
    string GetState_Description();
    /// <summary>
    /// The two sub-polygon indexes pair with Primitive1 and Primitive2, the first index with the
    /// first primitive and the second with the second.
    /// </summary>
    int GetSubPolyIndex1();
    int GetSubPolyIndex2();
    /// <summary>
    /// Setting a sub-polygon index changes only the stored value and leaves the matching primitive
    /// unchanged.
    /// </summary>
    void SetSubPolyIndex1(int argValue);
    void SetSubPolyIndex2(int argValue);
    /// <summary>
    /// Marshalled as a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRedundant();
    /// <summary>
    /// A shorter form of the string returned by GetState_DescriptorString.
    /// </summary>
    string GetState_ShortDescriptorString();
    /// <summary>
    /// Marshalled as a one-byte boolean; it sits alongside GetState_WaivedInfo and
    /// SetState_WaivedInfo, which hold the waiver details.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsWaived();
    /// <summary>
    /// Returns the waiver details as the interface that SetState_WaivedInfo accepts.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_WaivedViolationInfo GetState_WaivedInfo();

    /// <summary>
    /// Set waived information
    /// </summary>

    void SetState_WaivedInfo([MarshalAs(UnmanagedType.Interface)][In] IPCB_WaivedViolationInfo argValue);
    /// <summary>
    /// The string is passed in only, so changes made to it on the native side are not copied back
    /// to the caller.
    /// </summary>
    void SetState_Description([In] string argValue);
    /// <summary>
    /// Adds a primitive to the list of involved primitives, which is read back by position through
    /// InvolvedPrimitivesCount and GetState_InvolvedPrimitiveItem.
    /// </summary>
    void AddInvolvedPrimitive([MarshalAs(UnmanagedType.Interface)][In] IPCB_Primitive argPrimitive);
    /// <summary>
    /// Gives the number of involved primitives, which also sets the upper bound for
    /// GetState_InvolvedPrimitiveItem.
    /// </summary>
    int InvolvedPrimitivesCount();
    /// <summary>
    /// The index is expected to lie between zero and one less than InvolvedPrimitivesCount.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetState_InvolvedPrimitiveItem(int argIndex);
    /// <summary>
    /// Empties the involved primitive list, after which InvolvedPrimitivesCount is expected to
    /// return zero.
    /// </summary>
    void InvolvedPrimitivesClear();

    /// <summary>
    /// Returns PhaseMatchingPrimitiveArea that can be initialized.
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PhaseMatchingViolatedArea CreatePhaseMatchingViolatedArea();

    /// <summary>
    /// Adds the specified PhaseMatchingPrimitiveArea to the collection.
    /// </summary>

    void Add([MarshalAs(UnmanagedType.Interface)][In] IPCB_PhaseMatchingViolatedArea argPhaseMatchingViolatedArea);

    /// <summary>
    /// Removes PhaseMatchingPrimitiveArea from the collection by the specified index.
    /// </summary>

    void Remove(int argIndex);

    /// <summary>
    /// Removes all PhaseMatchingPrimitiveAreas from the collection.
    /// </summary>

    void Clear();

    /// <summary>
    /// Returns the count of items in the collection.
    /// </summary>

    int Count();

    /// <summary>
    /// Returns PhaseMatchingPrimitiveArea from the collection by the specified index.
    /// </summary>

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PhaseMatchingViolatedArea GetItem(int argIndex);
}
