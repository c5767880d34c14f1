/*
 * Declares the COM contract for a native sheet entry object, giving managed callers direct vtable
 * access with no managed logic. After the repeated base members it adds the entry's own state.
 * GetState_OwnerSchSheetSymbol links each entry back to an ISch_SheetSymbol declared in this set.
 * Values cross the boundary as BSTR strings, one-byte bools and enum or struct values, so every
 * declaration must match its native slot exactly in position and width.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_Workspace;
using rt_basic;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic sheet entry: a named connection on the side of a sheet symbol.
    /// With an IUnknown-based interface, COM does not take the members of the listed base interfaces
    /// into the vtable, so the inherited members are declared again here, in native order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_SheetEntry : ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// The slots from here to GetHash repeat the base members in the same sequence as in
        /// ISch_Sheet and the other interfaces in this set. Keep them identical, since any shift
        /// moves every entry-specific slot after them.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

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

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// As on the other interfaces, an iterator from SchIterator_Create is handed back through
        /// SchIterator_Destroy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// The iterator is passed by ref, so the caller must pass a variable, which may hold a
        /// different value after the native side returns.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        void DeleteAll();

        void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();

        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptionString();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String ExportToParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_WiringDiagramOriginUniqueId();

        rt_basic.TLocation GetState_Location();

        UInt32 GetState_Color();

        UInt32 GetState_AreaColor();

        /// <summary>
        /// The bools here are one-byte values because of I1; dropping the attribute would make the
        /// marshaler use a two-byte VARIANT_BOOL and misread the flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed();

        Int32 GetState_OwnerPartId();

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

        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

        void MoveByXY(System.Int32 argX, System.Int32 argY);

        void MoveToXY(System.Int32 argX, System.Int32 argY);

        void Mirror(rt_basic.TLocation argxis);

        void SetState_xSizeySize();

        void GraphicallyInvalidate();

        Basic.TCoordRect BoundingRectangle();

        Basic.TCoordRect BoundingRectangle_Full();

        /// <summary>
        /// argtEnd alone is declared as a four-byte Win32 BOOL rather than a single byte, and that
        /// width has to agree with the native slot.
        /// </summary>
        void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argErrorString, [MarshalAs(UnmanagedType.Bool)] System.Boolean argtEnd);

        void ResetErrorFields();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetHash();

        /// <summary>
        /// The entry-specific members begin here. DistanceFromTop is a signed 32-bit int in both
        /// its getter and its setter.
        /// </summary>
        int GetState_DistanceFromTop();

        /// <summary>
        /// TPortIO, TLeftRightSide, TArrowKind and TPortArrowStyle cross without MarshalAs, so each
        /// managed type must have the same size as its native counterpart.
        /// </summary>
        TPortIO GetState_IOType();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        /// <summary>
        /// The owning symbol comes back as an ISch_SheetSymbol interface pointer, so a caller can
        /// go on to use the members that interface declares.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_SheetSymbol GetState_OwnerSchSheetSymbol();

        TLeftRightSide GetState_Side();

        /// <summary>
        /// The text colour setter sits here, far from its getter at the very end of the interface.
        /// Both use a 32-bit unsigned value, and both positions must stay as they are to match the
        /// native slots.
        /// </summary>
        void SetState_TextColor(uint argValue);

        TArrowKind GetState_ArrowKind();

        /// <summary>
        /// The harness type comes back as a BSTR; the marshaler converts it to a managed string and
        /// frees the native buffer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HarnessType();

        void SetState_IOType(TPortIO argValue);

        void SetState_Side(TLeftRightSide argValue);

        void SetState_DistanceFromTop(int argValue);

        void SetState_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>The colour of the harness the entry carries.</summary>
        uint GetState_HarnessColor();
        /// <summary>The entry's arrow style, as a port's.</summary>
        TPortArrowStyle GetState_Style();
        /// <summary>
        /// GetState_TextColor is the last slot, so a new entry member must go after it to leave the
        /// existing slots where they are.
        /// </summary>
        uint GetState_TextColor();
    }
}
