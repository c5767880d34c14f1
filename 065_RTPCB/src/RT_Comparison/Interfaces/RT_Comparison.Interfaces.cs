/*
 * Declares the COM contracts through which managed code drives a board comparison engine: arc and
 * circle geometry, a board with its layer stack, shape, nets and primitives, a property difference
 * that holds object differences, a list of those differences, a callback setter and a factory
 * server. Every interface here is IUnknown-based, so calls bind by vtable slot in declaration
 * order and each type is identified by its Guid. Callers get objects from the server's Create
 * methods, read or fill them through getters and setters, and pass them back as interface
 * pointers. Strings cross as BSTRs and flags as one-byte booleans.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

/// <summary>
/// ComVisible with InterfaceIsIUnknown gives a vtable-only interface with no IDispatch. The Guid is
/// the interface ID used in QueryInterface, so it must match the native side exactly.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("BA77630A-2D34-4E55-831A-40B5D01E7E73")]
public interface ICMP_ArcGeometry : ICMP_SegmentGeometry, ICMP_Geometry, ICMP_PCBObject, ICMP_Object
{
    /// <summary>
    /// A COM interface declared in .NET gets no vtable slots from the base interfaces it lists. The
    /// whole method sequence, shared members included, must therefore be written out here in the
    /// native order. Inserting, removing or reordering a line shifts every later slot and makes
    /// calls land on the wrong method.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHandle();

    /// <summary>
    /// In marks the BSTR as marshaled into the callee only; nothing is copied back to the caller.
    /// </summary>
    void SetHandle([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObjectKind();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetParentObject();

    /// <summary>
    /// This tag is a raw pointer-sized value passed without marshaling, unlike the object-typed tag
    /// on the difference interfaces.
    /// </summary>
    IntPtr GetTag();

    void SetTag(IntPtr argValue);

    void SetParentObject([MarshalAs(UnmanagedType.Interface), In] ICMP_Object argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetTopParent();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object Clone();

    void CopyFrom([MarshalAs(UnmanagedType.Interface), In] ICMP_Object argSourceObject);

    /// <summary>
    /// Object IDs are 64-bit here, while the difference interfaces use a 32-bit uint.
    /// </summary>
    ulong GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGeometryKind();

    double GetLineWidth();

    void SetLineWidth(double argValue);

    TCMP_Rect GetBoundingRect();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();

    TCMP_Point GetStartPoint();

    void SetStartPoint([In] TCMP_Point argValue);

    TCMP_Point GetEndPoint();

    void SetEndPoint([In] TCMP_Point argValue);

    TCMP_Point GetCenterPoint();

    void SetCenterPoint([In] TCMP_Point argValue);

    /// <summary>
    /// I1 marshals the flag as one byte. Without it, default bool marshaling uses a four-byte Win32
    /// BOOL and the two sides would disagree on its width.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsClockwise();

    void SetIsClockwise([MarshalAs(UnmanagedType.I1)] bool argValue);

    double GetRadius();

    double GetStartAngle();

    double GetEndAngle();

    /// <summary>
    /// Radius, start angle and end angle have getters but no setters of their own in this
    /// interface. This call is the only way here to change them, and it takes center and direction
    /// together with them.
    /// </summary>
    void SetArc(
        [In] TCMP_Point argCenter, 
        double argRadius, 
        double argStartAngle, 
        double argEndAngle, 
        [MarshalAs(UnmanagedType.I1)] bool argIsClockwise);
}

/// <summary>
/// The board's shared members come first in the same order as in the geometry interfaces, followed
/// by its own accessors.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5B38493C-C59D-48CB-8ACD-C3F42027DDD8")]
public interface ICMP_Board : ICMP_PCBObject, ICMP_Object
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHandle();

    void SetHandle([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObjectKind();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetParentObject();

    IntPtr GetTag();

    void SetTag(IntPtr argValue);

    void SetParentObject([MarshalAs(UnmanagedType.Interface), In] ICMP_Object argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetTopParent();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object Clone();

    void CopyFrom([MarshalAs(UnmanagedType.Interface), In] ICMP_Object argSourceObject);

    ulong GetId();

    /// <summary>
    /// Layer stack, board shape, nets and primitives come back as interface pointers with no
    /// matching setters. Only the origin can be set directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_LayerStack GetLayerStack();

    TCMP_Point GetOrigin();

    void SetOrigin([In] TCMP_Point argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CurvedPolygonGeometry GetBoardShape();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_NetList GetNets();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PrimitiveList GetPrimitives();
}

/// <summary>
/// Unlike the arc, the circle exposes a radius setter and has no angles or direction.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9A78E127-CFE3-4EB1-889B-A76450299492")]
public interface ICMP_CircleGeometry : ICMP_Geometry, ICMP_PCBObject, ICMP_Object
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHandle();

    void SetHandle([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObjectKind();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetParentObject();

    IntPtr GetTag();

    void SetTag(IntPtr argValue);

    void SetParentObject([MarshalAs(UnmanagedType.Interface), In] ICMP_Object argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetTopParent();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object Clone();

    void CopyFrom([MarshalAs(UnmanagedType.Interface), In] ICMP_Object argSourceObject);

    ulong GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGeometryKind();

    double GetLineWidth();

    void SetLineWidth(double argValue);

    TCMP_Rect GetBoundingRect();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();

    TCMP_Point GetCenterPoint();

    void SetCenterPoint([In] TCMP_Point argValue);

    double GetRadius();

    void SetRadius(double argValue);
}

/// <summary>
/// A property difference whose value is a collection keeps an indexed list of object differences.
/// An existing one can be appended with AddObjectDifference, or AddNewObjectDifference can return
/// an ICMP_ObjectDifference for the caller to fill.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C18E7B5F-DED4-41F2-81DD-3C3302885942")]
public interface ICMP_CollectionPropertyDifference : ICMP_PropertyDifference, ICMP_Difference
{
    /// <summary>
    /// The ID is a 32-bit uint, not the 64-bit ulong used by the PCB object interfaces.
    /// </summary>
    uint GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    void SetName([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayText();

    void SetDisplayText([MarshalAs(UnmanagedType.BStr), In] string argValue);

    void CopyFrom([MarshalAs(UnmanagedType.Interface), In] ICMP_Difference argSourceDifference);

    /// <summary>
    /// This tag is marshaled as an interface pointer to an arbitrary object, so a COM reference
    /// crosses the boundary instead of a raw pointer value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetTag();

    void SetTag([MarshalAs(UnmanagedType.Interface), In] object argTag);

    TCMP_PropertyDifferenceKind GetKind();

    /// <summary>
    /// Entries are addressed by int position; read GetObjectDifferenceCount first to bound the
    /// index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ObjectDifference GetObjectDifference(int argIndex);

    int GetObjectDifferenceCount();

    void AddObjectDifference([MarshalAs(UnmanagedType.Interface), In] ICMP_ObjectDifference argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ObjectDifference AddNewObjectDifference();

    /// <summary>
    /// Deleting by index may change the positions of the entries after it, so recheck the count
    /// before reusing an index.
    /// </summary>
    void DeleteObjectDifference(int argIndex);

    void ClearObjectDifferences();
}

/// <summary>
/// A plain indexed container of collection property differences, obtainable from the server's
/// CreateCollectionPropertyDifferenceList. It offers get, count, add, delete by index and clear.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7EB08628-CBB3-43A1-9A7A-2B3D82BF3436")]
public interface ICMP_CollectionPropertyDifferenceList
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CollectionPropertyDifference Get(int argIndex);

    int GetCount();

    void Add([MarshalAs(UnmanagedType.Interface), In] ICMP_CollectionPropertyDifference argDiff);

    void Delete(int argIndex);

    void ClearAll();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D4F40F10-85B0-4F23-8FFC-09D989AD33F9")]
public interface ICMP_ComparerBase2
{
    /// <summary>
    /// The callback is passed as an In interface pointer, and this is the interface's only method.
    /// </summary>
    void SetCompareExecutionCallback([MarshalAs(UnmanagedType.Interface), In] ICMP_CompareExecutionCallback argCallback);
}

/// <summary>
/// The factory entry point: each Create method returns an engine object as an interface pointer.
/// Comparers, serializers, lists, geometries, differences and board primitives are built here
/// rather than constructed in managed code.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B80D08EC-ACD8-4AD0-AEFB-E5F6B256B2C9")]
public interface ICMP_ComparisonServer
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_DocumentComparer CreateSCHComparer();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_DocumentComparer CreatePCBComparer();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ObjectModelComparer CreatePCBObjectModelComparer();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBChangesApplier CreatePCBChangesApplier();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBObjectModelImporter CreatePCBObjectModelImporter();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ChangesSerializer CreateChangesSerializer();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBObjectsSerializer CreatePCBObjectsSerializer();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBDocument CreatePCBObjectModelDocument();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ObjectDifference CreateObjectDifference();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ObjectList CreateObjectList();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CollectionPropertyDifferenceList CreateCollectionPropertyDifferenceList();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_InterfaceList CreateInterfaceList();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_StringList CreateStringList();

    /// <summary>
    /// The feature is named by a BSTR and the answer returns as a one-byte bool, so callers can
    /// test support before using an optional capability.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFeatureSupported([MarshalAs(UnmanagedType.BStr), In] string argFeatureName);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_SubStack CreateSubstack();

    /// <summary>
    /// Unlike the parameterless factories, the layer kind is fixed at creation and passed In.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Layer CreateLayer([In] TCMP_LayerKind argKind);

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PrimitiveList CreatePrimitiveList();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ObjectDifferenceList CreateObjectDifferenceList();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_DocumentChanges CreateDocumentChanges();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_SimplePropertyDifference CreateSimplePropertyDifference();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ObjectPropertyDifference CreateObjectPropertyDifference();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CollectionPropertyDifference CreateCollectionPropertyDifference();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_StackGeometry CreateStackGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PolygonGeometry CreatePolygonGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CurvedPolygonGeometry CreateCurvedPolygonGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ContourGeometry CreateContourGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CurvedContourGeometry CreateCurvedContourGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_RoundedRectGeometry CreateRoundedRectGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_RectGeometry CreateRectGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CircleGeometry CreateCircleGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ArcGeometry CreateArcGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_SegmentGeometry CreateSegmentGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Net CreateNet();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Track CreateTrack();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Arc CreateArc();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Fill CreateFill();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Region CreateRegion();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PolygonPour CreatePolygonPour();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Via CreateVia();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Pad CreatePad();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Text CreateText();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Component CreateComponent();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBGeometryConverter CreatePCBGeometryConverter();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBChangesGrouper CreateChangesGrouper();

    /// <summary>
    /// The board parameter is typed only as object and marshaled as an interface pointer, not as
    /// ICMP_Board. The compiler cannot check which board object is handed in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBObjectFinder CreatePCBObjectFinder([MarshalAs(UnmanagedType.Interface), In] object argPCBBoard);

    /// <summary>
    /// Three boards go in base, mine, theirs order, each marshaled as an interface pointer. All
    /// three are typed as object, so swapped arguments still compile.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PCBThreeWayComparer CreatePCBThreeWayComparer(
        [MarshalAs(UnmanagedType.Interface), In] object argBasePCBBoard, 
        [MarshalAs(UnmanagedType.Interface), In] object argMinePCBBoard, 
        [MarshalAs(UnmanagedType.Interface), In] object argTheirsPCBBoard);
}
