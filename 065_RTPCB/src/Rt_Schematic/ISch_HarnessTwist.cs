/*
 * Declares the COM contract for a harness twist drawn as a rectangle, combining container,
 * graphical-object and rectangle members in one IUnknown-based vtable under the GUID below.
 * Members from each base are repeated in blocks because .NET takes the vtable only from this
 * interface's own declarations: container members, then shared graphical state, then rectangle
 * geometry and style, then orientation and wire connectivity. Native code binds by slot position,
 * so the order must stay as it is and additions go at the end.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    // -----------------------------
    // ISch_HarnessTwist
    // -----------------------------
    [ComVisible(true)]
    [Guid("1CA0CCA2-7A0F-4E93-B84C-FDC32B95C2EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HarnessTwist : ISch_Rectangle, ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// Slot position, not name, selects the native method, so this block's sequence must match
        /// the native object.
        /// </summary>
        void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In] string argValue);
        TObjectId GetState_ObjectId();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        /// <summary>
        /// new hides the same-signature inherited member so it gets a slot here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_UniqueId();

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// Passed by ref so the callee can write back to the caller's iterator variable.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
        new void DeleteAll();
        new void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// I1 marshals this boolean as one byte rather than the default four.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([MarshalAs(UnmanagedType.BStr), In] string argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();

        /// <summary>
        /// The shared graphical-object block starts here: getters, then setters, then geometry,
        /// drawing and error helpers, ending at GetHash.
        /// </summary>
        TLocation GetState_Location();
        uint GetState_Color();
        uint GetState_AreaColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed();

        int GetState_OwnerPartId();
        byte GetState_OwnerPartDisplayMode();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue();

        /// <summary>
        /// The enum is passed as its underlying integer, so its values must agree with the native
        /// side.
        /// </summary>
        RT_Workspace.TErrorKind GetState_ErrorKind();
        uint GetState_ErrorColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();

        void SetState_Location(TLocation argLocation);
        void SetState_Color(uint argColor);
        void SetState_AreaColor(uint argColor);
        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_OwnerPartId(int argValue);
        void SetState_OwnerPartDisplayMode(byte argValue);
        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor(uint argValue);
        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ErrorString([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Rotation turns about the given centre location, so moving that point changes where the
        /// object ends up.
        /// </summary>
        void RotateBy90(TLocation argCenter, TRotationBy90 arg);
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void Mirror(TLocation argxis);
        void SetState_xSizeySize();
        void GraphicallyInvalidate();
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangle_Full();
        /// <summary>
        /// The trailing flag is a four-byte Win32 BOOL because of UnmanagedType.Bool, unlike the
        /// one-byte booleans around it.
        /// </summary>
        void AddErrorString([MarshalAs(UnmanagedType.BStr), In] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
        void ResetErrorFields();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();

        /// <summary>
        /// The rectangle block begins with setters for the corner location, line style and width,
        /// solid fill and transparency, followed by their getters in the same order.
        /// </summary>
        void SetState_Corner(TLocation argLocation);
        void SetState_LineStyle(TLineStyle argValue);
        void SetState_LineWidth(TSize argSize);
        void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);

        TLocation GetState_Corner();
        TLineStyle GetState_LineStyle();
        TSize GetState_LineWidth();

        /// <summary>
        /// Solid and transparent are separate one-byte flags; this contract does not say how they
        /// combine.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();

        /// <summary>
        /// Orientation is declared after the rectangle members, so its slots come after all
        /// inherited geometry.
        /// </summary>
        void SetState_Orientation(TRotationBy90 argRotationBy90);
        TRotationBy90 GetState_Orientation();

        /// <summary>
        /// Wires are fetched by index, and the count getter below is the only bound this interface
        /// gives, so callers loop up to it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireUniqueId(int argIndex);

        int GetState_ConnectedWiresUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyWire();
    }
}
