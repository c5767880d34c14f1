/*
 * Declares the COM interfaces through which managed code calls native PCB objects: a coordinate
 * primitive, copper bodies with their shapes, arcs and triangulated polygons, and the counter-hole
 * parameter types. Every interface is IUnknown-based, so the runtime binds each member to a vtable
 * slot by its position in the declaration, and a native object is reached only through these slot
 * calls. Because none of the methods has PreserveSig, the runtime expects each native method to
 * return an HRESULT, passes the managed return value back through a hidden trailing out parameter,
 * and turns a failing HRESULT into an exception. Interface-typed results come back as runtime
 * callable wrappers, so one call can lead on to the net, board, shape or params objects declared
 * here.
 */
using System;
using System.Text;
using System.Linq;
using System.Runtime.InteropServices;


using RT_PCB;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// The Guid is the interface ID that QueryInterface is asked for, so it must match the native
    /// side exactly. With InterfaceIsIUnknown, slots 0 to 2 belong to IUnknown, so GetState_Board
    /// is slot 3, GetState_ObjectID slot 4, and so on down the list. COM interop builds this vtable
    /// only from members declared directly on this interface, so the full method list is written
    /// out here, including any member that also appears on the base interfaces. Inserting, removing
    /// or reordering a member shifts every later slot and makes calls land on the wrong native
    /// method.
    /// </summary>
    [Guid("94EE765D-188F-4924-BC69-3CD0752D198A"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Coordinate:IPCB_Group, IPCB_Primitive
    {
        /// <summary>
        /// UnmanagedType.Interface marshals the result as a raw COM interface pointer, which the
        /// runtime wraps so it can be used as IPCB_Board.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Board GetState_Board();
        public RT_PCB.TObjectId GetState_ObjectID();
        public RT_PCB.TV6_Layer GetState_Layer();
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte, not the four-byte Win32 BOOL the
        /// marshaler would otherwise use. A native byte of 0 reads as false and any nonzero byte,
        /// such as 1, reads as true. Every bool here carries the same attribute, and dropping it
        /// would read or push the wrong width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Selected();
        public void SetState_Selected( [MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsPreRoute();
        public void SetState_IsPreRoute( [MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// Unlike the other flag pairs, this getter and its setter take an int index as their first
        /// argument, so several flags are reached through one pair of slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_InSelectionMemory( int argIndex);
        public void SetState_InSelectionMemory( int argIndex,  [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_PadCacheRobotFlag();
        public void SetState_PadCacheRobotFlag( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Enabled();
        public void SetState_Enabled( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Enabled_Direct();
        public void SetState_Enabled_Direct( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Enabled_vNet();
        public void SetState_Enabled_vNet( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Enabled_vPolygon();
        public void SetState_Enabled_vPolygon( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Enabled_vComponent();
        public void SetState_Enabled_vComponent( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Enabled_vCoordinate();
        public void SetState_Enabled_vCoordinate( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Enabled_vDimension();
        public void SetState_Enabled_vDimension( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Used();
        public void SetState_Used( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_DRCError();
        public void SetState_DRCError( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_MiscFlag1();
        public void SetState_MiscFlag1( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_MiscFlag2();
        public void SetState_MiscFlag2( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_MiscFlag3();
        public void SetState_MiscFlag3( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_EnableDraw();
        public void SetState_EnableDraw( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Moveable();
        public void SetState_Moveable( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_UserRouted();
        public void SetState_UserRouted( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_TearDrop();
        public void SetState_TearDrop( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsTenting();
        public void SetState_IsTenting( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsTenting_Top();
        public void SetState_IsTenting_Top( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsTenting_Bottom();
        public void SetState_IsTenting_Bottom( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsTestPoint_Top();
        public void SetState_IsTestPoint_Top( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsTestPoint_Bottom();
        public void SetState_IsTestPoint_Bottom( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsAssyTestPoint_Top();
        public void SetState_IsAssyTestPoint_Top( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsAssyTestPoint_Bottom();
        public void SetState_IsAssyTestPoint_Bottom( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsKeepout();
        public void SetState_IsKeepout( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_AllowGlobalEdit();
        public void SetState_AllowGlobalEdit( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_PolygonOutline();
        public void SetState_PolygonOutline( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_InBoard();
        public void SetState_InBoard( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_InPolygon();
        public void SetState_InPolygon( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_InComponent();
        public void SetState_InComponent( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_InNet();
        public void SetState_InNet( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_InCoordinate();
        public void SetState_InCoordinate( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_InDimension();
        public void SetState_InDimension( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_DrawAsPreview();
        public void SetState_DrawAsPreview( [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsElectricalPrim();
        /// <summary>
        /// Passing null here sends a null interface pointer to the native side.
        /// </summary>
        public void SetState_Board( [MarshalAs(UnmanagedType.Interface)]IPCB_Board argBoard);
        public void SetState_Layer( RT_PCB.TV6_Layer argLayer);
        /// <summary>
        /// With no MarshalAs attribute, string results on a COM interop interface default to BSTR,
        /// the same form the later members state explicitly with UnmanagedType.BStr.
        /// </summary>
        public string GetState_ObjectIDString();
        public string GetState_Identifier();
        public string GetState_DescriptorString();
        public string GetState_DetailString();
        public string GetState_UniqueId();
        public string GetState_Handle();
        /// <summary>
        /// [In] matches the default direction for a string parameter, so the value is only sent to
        /// the native side and nothing is copied back.
        /// </summary>
        public void SetState_UniqueID( [In] string argValue);
        public ushort GetState_Index();
        public void SetState_Index( ushort argIndex);
        public int GetState_UnionIndex();
        public void SetState_UnionIndex( int argValue);
        public RT_PCB.TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        public int GetState_ReliefConductorWidth();
        public int GetState_ReliefEntries();
        public int GetState_ReliefAirGap();
        public int GetState_PasteMaskExpansion();
        public int GetState_SolderMaskExpansion();
        public int GetState_PowerPlaneClearance();
        public int GetState_PowerPlaneReliefExpansion();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Net GetState_Net();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Component GetState_Component();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Polygon GetState_Polygon();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Coordinate GetState_Coordinate();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Dimension GetState_Dimension();
        public RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        public void SetState_Net( [MarshalAs(UnmanagedType.Interface)]IPCB_Net argValue);
        public void SetState_Component( [MarshalAs(UnmanagedType.Interface)]IPCB_Component argValue);
        public void SetState_Polygon( [MarshalAs(UnmanagedType.Interface)]IPCB_Polygon argValue);
        public void SetState_Coordinate( [MarshalAs(UnmanagedType.Interface)]IPCB_Coordinate argValue);
        public void SetState_Dimension( [MarshalAs(UnmanagedType.Interface)]IPCB_Dimension argValue);
        /// <summary>
        /// The IntPtr is a plain address value. The runtime neither tracks nor frees what it points
        /// to, and it keeps no reference to the object behind it.
        /// </summary>
        public IntPtr I_ObjectAddress();
        /// <summary>
        /// TCoordRect is returned by value through the hidden out parameter, so its managed field
        /// layout must match the native struct exactly.
        /// </summary>
        public Basic.TCoordRect BoundingRectangle();
        public Basic.TCoordRect BoundingRectangleForSelection();
        public Basic.TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]public bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]public bool IsFreePrimitive();
        [return: MarshalAs(UnmanagedType.I1)]public bool IsSaveable( RT_PCB.TAdvPCBFileFormatVersion argVer);
        /// <summary>
        /// The coordinates are ints, so callers pass integer board units, not doubles.
        /// </summary>
        public void MoveByXY( int argX, int argY);
        public void MoveToXY( int argX, int argY);
        public void RotateBy( double argngle);
        public void FlipXY( int argxis, RT_PCB.TMirrorOperation argMirrOp);
        public void Mirror( int argxis, RT_PCB.TMirrorOperation argMirrOp);
        public void SwapLayerPairs();
        public void GraphicallyInvalidate();
        public void BeginModify();
        public void EndModify();
        public void CancelModify();
        /// <summary>
        /// StringBuilder marshaled as LPWStr is a caller-owned UTF-16 buffer that the native side
        /// fills in place. Its Capacity must be large enough before the call, because the buffer is
        /// sized from it.
        /// </summary>
        public void Export_ToParameters( [MarshalAs(UnmanagedType.LPWStr)]StringBuilder argParams);
        public int RequiredParamterSpace();
        public void SetState_V7Layer( Basic.TV7_Layer argL);
        public Basic.TV7_Layer GetState_V7Layer();
        public Basic.TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Primitive Replicate();
        /// <summary>
        /// All eight arguments are positional and are pushed as given: one byte for the bool, a
        /// uint, floats and ints. Their order and types must stay exactly as declared to match the
        /// native signature.
        /// </summary>
        public void SetState_Preview( [MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        public int GetState_XLocation();
        public int GetState_YLocation();
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_PrimitiveLock();
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_LayerUsed( RT_PCB.TV6_Layer argL);
        public void SetState_XLocation( int argX);
        public void SetState_YLocation( int argY);
        public void SetState_PrimitiveLock( [MarshalAs(UnmanagedType.I1)] bool argValue);
        public void SetState_LayerUsed( RT_PCB.TV6_Layer argL,  [MarshalAs(UnmanagedType.I1)] bool argValue);
        public void FreePrimitives();
        /// <summary>
        /// Results come back as the generic IPCB_Primitive wrapper. A caller needs a cast or
        /// QueryInterface to reach a more specific interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Primitive GetPrimitiveAt( int argI, RT_PCB.TObjectId argObjectId);
        public int GetPrimitiveCount( RT_PCB.TObjectSet argObjectSet);
        [return: MarshalAs(UnmanagedType.I1)]public bool SetState_XSizeYSize();
        [return: MarshalAs(UnmanagedType.I1)]public bool FastSetState_XSizeYSize();
        public void SetState_LayersUsedArray();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_GroupIterator GroupIterator_Create();
        /// <summary>
        /// The iterator is passed by ref, so the native side receives the address of the caller's
        /// interface variable and can write a new value into it, for example null, once the call
        /// returns.
        /// </summary>
        public void GroupIterator_Destroy( [MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);
        /// <summary>
        /// Adding and removing take the same IPCB_Primitive type that GetPrimitiveAt returns, so an
        /// object read from one group can be handed to another without conversion.
        /// </summary>
        public void AddPCBObject( [MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPCBObject);
        public void RemovePCBObject( [MarshalAs(UnmanagedType.Interface)]IPCB_Primitive argPCBObject);
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Primitive ReplicateWithChildren();
        public int GetState_Size();
        public int GetState_LineWidth();
        public int GetState_TextHeight();
        public int GetState_TextWidth();
        public int GetState_TextFont();
        public RT_PCB.TUnitStyle GetState_Style();
        /// <summary>
        /// Rotation is a double, while sizes, widths and locations here are ints.
        /// </summary>
        public double GetState_Rotation();
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_UseTTFonts();
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Bold();
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_Italic();
        public string GetState_FontName();
        public void SetState_Size( int argValue);
        public void SetState_LineWidth( int argValue);
        public void SetState_TextHeight( int argValue);
        public void SetState_TextWidth( int argValue);
        public void SetState_TextFont( int argValue);
        public void SetState_Style( RT_PCB.TUnitStyle argValue);
        public void SetState_Rotation( double argValue);
        public void SetState_UseTTFonts( [MarshalAs(UnmanagedType.I1)] bool argUseTTFonts);
        public void SetState_Bold( [MarshalAs(UnmanagedType.I1)] bool argBold);
        public void SetState_Italic( [MarshalAs(UnmanagedType.I1)] bool argItalic);
        /// <summary>
        /// The font name goes out as a BSTR by default, with no length limit set on the managed
        /// side.
        /// </summary>
        public void SetState_FontName( string argFontName);
        [return: MarshalAs(UnmanagedType.I1)]public bool SetState_XSizeYSize_IPCB_Coordinate();
        /// <summary>
        /// The pivot is given as integer X and Y, in the same units as MoveToXY, and the angle as a
        /// double.
        /// </summary>
        public void RotateAroundXY( int argX, int argY, double argngle);
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Primitive Text();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Primitive Track1();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Primitive Track2();
        /// <summary>
        /// The hit point is passed as two ints. The single-byte bool result follows the same I1
        /// rule as the other flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_StrictHitTest( int argHitX, int argHitY);
    }

    // Represents a common base class for copper body of PCB
    // (shape-based region).
    [Guid("59D338B4-C1D2-476C-88B3-5104DD7C528B"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CopperBody
    {
        // Copper body state interfaces
        // Net connected with a copper body
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_Net GetState_Net();
        // String that can be used as a suffix in the name of primitive
        public string GetState_Suffix();
        // Copper body layer
        public Basic.TV7_Layer GetState_Layer();
        // Unique hash of all regions and body parameters
        public string GetState_Hash();

        // Copper body methods
        // Export body data to text(string) file
        public void ExportToFile(  string argFileName );
        // Link to a copper with the same geometry from another region of the board
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CopperBody GetReferenceBody();
        // Get body offset in the board coordinates
        public int GetXOffset();
        /// <summary>
        /// Used together with GetXOffset to place the body in board coordinates. Each offset comes
        /// from its own call across the COM boundary.
        /// </summary>
        public int GetYOffset();
        // Get list of shapes in a copper body
        public int GetState_ShapeCount();
        /// <summary>
        /// Each call returns a new wrapper around the native shape. Reading all shapes means one
        /// call per index, after reading the count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CopperBodyShape GetState_Shape(  int argIndex);
        // Export to propriatary data format
        [return: MarshalAs(UnmanagedType.BStr)]public string ExportToString();
        // Saves to file in SVG format for debug purpose
        public void SaveToSVGFile( // Name of SVG file
                              [MarshalAs(UnmanagedType.BStr)] string argFileName
                              );
    };


    // list of copper bodies
    [Guid("A10DDFEE-A63B-4FFA-B409-4CB6D2D7C4A1"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CopperBodyList
    {
        // Lest methods
        public int GetCount();
        /// <summary>
        /// Like GetState_Shape, this returns one wrapped interface pointer per call, so walking the
        /// list costs GetCount plus one call per body.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CopperBody GetCopperBody(  int argI);

        // Convert to data package format that allow to push state fix and specify reference
        [return: MarshalAs(UnmanagedType.BStr)]public string ExportToString();
    };

    // A part of copper body formed by region and list of holes 
    // (holes are assumed to have no intersection but may share a vertex)
    [Guid("CF191D1B-6247-4042-95B9-DCF498C79763"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CopperBodyShape
    {
        // Copper body state interfaces
        // Number of region defining a shape. 
        public int GetState_RegionCount();
        // Get state of region
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_RegionShape2 GetState_Region(  int argIndex );
        // Check is corresponding regions define a hole
        [return: MarshalAs(UnmanagedType.I1)]public bool GetState_IsHole(  int argIndex );
        // Get binary encoded data for the RegionShape2
        [return: MarshalAs(UnmanagedType.BStr)]public string GetState_RegionData(  int argIndex );

        // Saves to file in SVG format for debug purpose
        public void SaveToSVGFile( // Name of SVG file
                              [MarshalAs(UnmanagedType.BStr)] string argFileName
                              );

    };
    /// <summary>
    /// Data is read one value per call: contour count, then segment count per contour, then each
    /// TPolyArcSegment struct, whose layout must match the native one field for field.
    /// </summary>
    [Guid("8F8DB32A-341B-4029-AD03-198156C78C80"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CopperPolyArc
    {

        // Presents a polygon outline in a form of polygon arcs
        // Origins coordinates
        public RT_PCB.TCoordPoint OriginPt();
        // Number of contours
        public int ContoursCount();
        // Number of segments in a contour
        public int SegmentsCount(  int argContourIdx );
        // Get segment of corresponding contour
        // Segments can be accessed randomly
        public RT_PCB.TPolyArcSegment GetSegment(  int argContourIdx,  int argIndex );
    };
    /// <summary>
    /// The vertex and index data are exposed element by element, not as arrays. Reading N indices
    /// therefore takes N COM calls, and the int indices refer to positions in the vertex data.
    /// </summary>
    [Guid("5F430BE3-B4AE-4666-B385-B9207B3783FD"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CopperPolygon
    {
        // Vertices parameters
        public int VertexCount();
        /// <summary>
        /// The two coordinates come back as 32-bit floats through out parameters, not as a struct.
        /// The [In] on the index only restates the default direction.
        /// </summary>
        public void GetVertex( [In]int argIndex, 
                        out Single argCoordX,
                        out Single argCoordY);
        // Line (triangle strip) indices data
        public int LineIndexCount();
        /// <summary>
        /// Each call returns one index value. LineIndexCount gives the count to loop over.
        /// </summary>
        public int GetLineIndex( [In] int argIndex); 
        // Cap (fan) indices data
        public int CapIndexCount();
        /// <summary>
        /// Reads the fan indices in the same one-call-per-index way as GetLineIndex.
        /// </summary>
        public int GetCapIndex( [In] int argIndex); 
        // Border vertices parameters
        public int BorderVertexCount();
        /// <summary>
        /// Besides the float X and Y, each border vertex returns three single-byte normal
        /// components, one byte per axis, all written through out parameters.
        /// </summary>
        public void GetBorderVertex( [In] int argIndex, 
                        out Single argCoordX,
                        out Single argCoordY,
                        out byte argNormalX,
                        out byte argNormalY,
                        out byte argNormalZ);
    };
    /// <summary>
    /// Items are TCounterHoleDiameterOnDepth structs passed and returned by value, so their managed
    /// layout must match the native struct.
    /// </summary>
    [Guid("1730F53F-377F-464F-BBCC-F40E70183417"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CounterHoleDiameterOnDepthList
    {

        /// <summary>
        /// The int result is returned from the native Add. The code here does not say what it
        /// counts.
        /// </summary>
        public int Add(  RT_PCB.TCounterHoleDiameterOnDepth argItem);
        public void Delete(  int argIndex);
        public void Clear();
        /// <summary>
        /// Items are read one at a time by int index. GetCount gives how many calls to make.
        /// </summary>
        public RT_PCB.TCounterHoleDiameterOnDepth Get(  int argIndex);
        public int GetCount();
    };
    /// <summary>
    /// Each factory method returns a fresh wrapped interface pointer. Callers receive the
    /// interfaces only through these calls, not through managed constructors.
    /// </summary>
    [Guid("E5AA24A0-AEB0-43EA-B645-5631D6E0AD52"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CounterHoleFactory
    {
        /// <summary>
        /// The result is an IPCB_CounterHoleParams wrapper, the interface declared just below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CounterHoleParams CreateCounterHoleParams();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CounterHoleParamsList CreateCounterHoleParamsList();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CounterHoleParamsPreset CreateCounterHoleParamsPreset();
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CounterHoleParamsPresetList CreateCounterHoleParamsPresetList();
    };

    /// <summary>
    /// Depth and diameter are ints and the angle is a double. Direction, material and type are
    /// RT_PCB enums, whose underlying values must match the native ones.
    /// </summary>
    [Guid("D22EC1D7-F5F2-4C2B-AE24-05AE11D7C2E7"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CounterHoleParams
    {
        // State and access methods
        public int GetDepth();
        /// <summary>
        /// Each setter takes a single value, so changing several parameters needs one call apiece.
        /// </summary>
        public void SetDepth(  int argValue);
        public int GetDiameter();
        public void SetDiameter(  int argValue);
        public double GetAngle();
        public void SetAngle(  double argValue);
        public RT_PCB.TCounterHoleDirection GetDirection();
        public void SetDirection(  RT_PCB.TCounterHoleDirection argValue);
        public RT_PCB.TCounterHoleMaterial GetMaterial();
        public void SetMaterial(  RT_PCB.TCounterHoleMaterial argValue);
        public RT_PCB.TCounterHoleType GetCounterHoleType();
        /// <summary>
        /// The other params object is passed as an interface pointer, so it may come from any
        /// native implementation of this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]public bool IsEqual( [MarshalAs(UnmanagedType.Interface)]IPCB_CounterHoleParams argOtherParams );
        [return: MarshalAs(UnmanagedType.I1)]public bool IsEqualWithoutMaterial( [MarshalAs(UnmanagedType.Interface)]IPCB_CounterHoleParams argOtherParams );
        /// <summary>
        /// CopyFrom takes its source as an interface pointer, like IsEqual, and returns nothing.
        /// </summary>
        public void CopyFrom(  [MarshalAs(UnmanagedType.Interface)]IPCB_CounterHoleParams argOtherParams);

        // Description
        public string GetDescription(  RT_PCB.TUnit argDisplayUnit);

        // Calculations        
        public int GetDepthForDiameter(  int argDiameter);
        /// <summary>
        /// Both calculation methods take one int and return one int. The rule that maps one to the
        /// other is in the native code.
        /// </summary>
        public int GetDiameterOnDepth(  int argDepth);

        // Prameters as string methods
        public string Serialize();
        /// <summary>
        /// The string travels as a BSTR by default. A malformed string is reported only through the
        /// HRESULT, which the runtime raises as an exception.
        /// </summary>
        public void Deserialize(  string argParamStr);

    };

    /// <summary>
    /// The list holds IPCB_CounterHoleParams interface pointers, and the runtime wraps each one
    /// returned from GetParams or AddNew.
    /// </summary>
    [Guid("9EE83789-6F77-4C63-A36F-A6C668A53151"),ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CounterHoleParamsList
    {
        // Add/Delete/Clear/Count methods
        public void Add([MarshalAs(UnmanagedType.Interface)]IPCB_CounterHoleParams argParams);
        /// <summary>
        /// AddNew returns a params object with no argument given. Add, by contrast, takes one the
        /// caller already holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CounterHoleParams AddNew();
        public void Delete(  int argIndex);
        public void Clear();
        /// <summary>
        /// One wrapped params object comes back per call. GetCount gives the bound for a loop over
        /// them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CounterHoleParams GetParams(  int argIndex);
        public int GetCount();
        /// <summary>
        /// The comparison runs on the native side, against another list passed as an interface
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]public bool IsEqual([MarshalAs(UnmanagedType.Interface)]IPCB_CounterHoleParamsList argOtherParamList);

        // Serialize list 
        public string Serialize();
        /// <summary>
        /// Deserialize takes the same plain string type that Serialize returns, marshaled as a BSTR
        /// in both directions.
        /// </summary>
        public void Deserialize(  string argParamStr);

        // Copy
        [return: MarshalAs(UnmanagedType.Interface)]public IPCB_CounterHoleParamsList Replicate();
    };
}
