/*
 * Describes, as a COM interface, the calls managed code makes on a native schematic document
 * object; no managed implementation appears here. The runtime dispatches each call by the position
 * of its declaration, so the members repeated from the base interfaces come first and the
 * document's own units, grid, sheet, template, component and hit-test members follow. Strings
 * cross as BSTRs, interface arguments and results as COM interface pointers, and most booleans as
 * single bytes through MarshalAs I1. Structs such as TLocation, TObjectId, TCoordRect and Guid
 * travel by value unless marked ref or out, and iterators and hit tests come back as further COM
 * interfaces.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_ClientServerInterface;
using RT_Workspace;
using rt_basic;
namespace Rt_Schematic
{
    /// <summary>
    /// Schematic document (sheet or library): units, sheet size and style, grid, child objects, hit tests and unique ids.
    /// With an IUnknown-based interface, COM does not take the members of the listed base interfaces
    /// into the vtable, so the inherited members are declared again here, in native order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Document : ISch_ParametrizedGroup, ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// The block from here down to GetHash repeats inherited members; in C# these declarations
        /// hide the base ones, so a call made through an ISch_Document reference binds to this
        /// interface's slot rather than to a base interface's.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// TObjectId is returned by value as a struct, so the caller holds its own copy.
        /// </summary>
        TObjectId GetState_ObjectId();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Text();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Handle();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_UniqueId();

        /// <summary>
        /// Objects are passed as ISch_BasicContainer, so any schematic object type can be handed to
        /// this slot and to the add-and-position and remove slots that follow.
        /// </summary>
        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// The iterator is a COM interface pointer; SchIterator_Destroy takes the same interface
        /// type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// Because the iterator goes by ref, the native side gets a pointer to the caller's
        /// variable, and any value it stores there replaces the caller's reference.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        void DeleteAll();

        void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// MarshalAs I1 carries the boolean as one byte, so the native slot must use a one-byte
        /// boolean type; the same holds for every I1 return and argument in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();

        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptionString();

        /// <summary>
        /// The copy comes back typed as the base container; casting it in C# to a more specific
        /// interface makes the runtime query the native object for that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String ExportToParameters();

        /// <summary>
        /// The name goes in as an input-only BSTR and the match comes back as an ISch_Parameter
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_WiringDiagramOriginUniqueId();

        /// <summary>
        /// TLocation is a struct returned by value, so changing the result does not move the object
        /// until it is passed to SetState_Location.
        /// </summary>
        rt_basic.TLocation GetState_Location();

        UInt32 GetState_Color();

        UInt32 GetState_AreaColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed();

        Int32 GetState_OwnerPartId();

        /// <summary>
        /// The display mode is a single byte, so only values from 0 to 255 can cross this slot and
        /// its setter.
        /// </summary>
        byte GetState_OwnerPartDisplayMode();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_LiveHighlightValue();

        RT_Workspace.TErrorKind GetState_ErrorKind();

        UInt32 GetState_ErrorColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ErrorString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();

        void SetState_Location(rt_basic.TLocation argLocation);

        void SetState_Color(UInt32 argColor);

        void SetState_AreaColor(UInt32 argColor);

        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_OwnerPartId(Int32 argValue);

        void SetState_OwnerPartDisplayMode(byte argValue);

        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

        void SetState_ErrorColor(UInt32 argValue);

        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Geometry edits take 32-bit integer offsets or positions and a TLocation pivot or axis
        /// passed by value; none of them returns a result.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

        void MoveByXY(System.Int32 argX, System.Int32 argY);

        void MoveToXY(System.Int32 argX, System.Int32 argY);

        void Mirror(rt_basic.TLocation argxis);

        void SetState_xSizeySize();

        void GraphicallyInvalidate();

        /// <summary>
        /// Both rectangles come back as TCoordRect copies; BoundingRectangle_Full is its own slot
        /// with its own native entry, not an overload.
        /// </summary>
        Basic.TCoordRect BoundingRectangle();

        Basic.TCoordRect BoundingRectangle_Full();

        /// <summary>
        /// argtEnd is marshalled as UnmanagedType.Bool, a four-byte value, unlike the one-byte I1
        /// flags elsewhere, so the native parameter must be four bytes wide.
        /// </summary>
        void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argErrorString, [MarshalAs(UnmanagedType.Bool)] System.Boolean argtEnd);

        void ResetErrorFields();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetHash();

        /// <summary>
        /// The document's own members start here, after the inherited block that ends at GetHash.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DocumentName();

        int GetState_SchDocID();

        int GetState_MinorVersion();

        [return: MarshalAs(UnmanagedType.Interface)]
        IProject GetProject();

        /// <summary>
        /// Unit is both read and written here, while the only slot that takes a TUnitSystem is
        /// SetState_Default; GetState_UnitSystem only reads it.
        /// </summary>
        TUnit GetState_Unit();

        void SetState_Unit(TUnit argValue);

        TUnitSystem GetState_UnitSystem();

        int GetState_InternalTolerance();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SnapGridOn();
        /// <summary>
        /// These four setters sit between two snap-grid getters; since calls are dispatched by
        /// declaration position, moving them next to the other setters would shift every later
        /// slot.
        /// </summary>
        void SetState_SnapGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_VisibleGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_HotspotGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SheetStyle(TSheetStyle argValue);

        int GetState_SnapGridSize();

        TSheetStyle GetState_SheetStyle();

        TSheetOrientation GetState_WorkspaceOrientation();

        /// <summary>
        /// Standard sheet size, custom size, zone counts and margin are each separate int reads
        /// with no setter beside them; CustomX and CustomY get setters further down.
        /// </summary>
        int GetState_SheetSizeX();

        int GetState_SheetSizeY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseCustomSheet();

        int GetState_CustomX();

        int GetState_CustomY();

        int GetState_CustomXZones();

        int GetState_CustomYZones();

        int GetState_CustomMarginWidth();

        /// <summary>
        /// The id comes back as a BSTR, the same string form that SetState_UniqueId and
        /// SupportsObject take.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateUniqueID();

        void RegisterSchObjectInContainer([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void UnRegisterSchObjectFromContainer([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// Components go in as ISch_Component interfaces rather than the base container type that
        /// AddSchObject uses.
        /// </summary>
        void AddSchComponent([MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);

        void RemoveSchComponent([MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);

        void SetState_Current_SchComponent([MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchLibIterator_Create();

        /// <summary>
        /// The Guid interface id goes in by value and the found object comes back through an out
        /// interface pointer, beside the one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsObject([MarshalAs(UnmanagedType.BStr), In] string argUniqueID, [In] Guid argIID, [MarshalAs(UnmanagedType.Interface)] out ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_HitTest CreateHitTest(THitTestMode argMode, [In] TLocation argLocation);

        /// <summary>
        /// Both object sets go by reference marked In, so the marshaller hands over pointers but
        /// copies nothing back to the caller. The default false for argSelectableOnly is filled in
        /// by the C# compiler at each call site; the native side always receives an explicit byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_HitTest CreateFilteredHitTest(THitTestMode argMode, [In] TLocation argLocation, [In] ref TObjectSet argObjectSet, [In] ref TObjectSet argExcludeObjectSet, [MarshalAs(UnmanagedType.I1)] bool argVisibleOnly, [MarshalAs(UnmanagedType.I1)] bool argSelectableOnly = false);

        /// <summary>
        /// Combines a graphical object, a server document view and a location into one call that
        /// returns a hit test interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_HitTest CreateUseHandle([MarshalAs(UnmanagedType.Interface)] ISch_GraphicalObject argObject, [MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [In] TLocation argLocation);

        void OptimizeUseOfPolylines();

        void RecreateHandles();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HotspotGridOn();

        int GetState_HotspotGridSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BorderOn();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VisibleGridOn();

        int GetState_VisibleGridSize();

        int GetState_SystemFont();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateFileName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReferenceZonesOn();

        TSheetReferenceZoneStyle GetState_ReferenceZoneStyle();

        int GetState_SheetZonesX();

        int GetState_SheetZonesY();

        int GetState_SheetMarginWidth();

        TSheetDocumentBorderStyle GetState_DocumentBorderStyle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowTemplateGraphics();

        /// <summary>
        /// Each template identifier comes back as its own BSTR from a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateItemGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateRevisionGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateRevisionHRID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateVaultGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateVaultHRID();

        void SetState_ReferenceZonesOn([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_BorderOn([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_TitleBlockOn([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseCustomSheet([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Grid sizes are written as plain ints through separate slots for the visible, snap and
        /// hotspot grids.
        /// </summary>
        void SetState_VisibleGridSize(int argValue);

        void SetState_SnapGridSize(int argValue);

        void SetState_HotspotGridSize(int argValue);

        void SetState_WorkspaceOrientation(TSheetOrientation argValue);

        void SetState_CustomX(int argValue);

        void SetState_CustomY(int argValue);

        void UpdateDocumentProperties();

        void LockViewUpdate();

        void UnLockViewUpdate();

        /// <summary>The user picks a rectangle on the document's view, seeded with argRect; false when cancelled.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChooseRectangleInteractively(ref TCoordRect argRect, [In, MarshalAs(UnmanagedType.BStr)] string argPrompt1, [In, MarshalAs(UnmanagedType.BStr)] string argPrompt2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasServerDocument();
        bool GetState_TitleBlockOn();
    }
}
