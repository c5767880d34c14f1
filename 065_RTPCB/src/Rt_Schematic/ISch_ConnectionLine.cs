/*
 * Declares the COM contract that managed code uses to drive a schematic connection line living in
 * native code. It works through an IUnknown-based vtable, not IDispatch. Each call goes through
 * the runtime-callable wrapper to the native slot at that method's position, so the order of
 * declarations is the binary layout. The members cover container bookkeeping, parameter lookup,
 * graphical state, editing transforms and error display, then the line's corner, width, style and
 * inferred flag. Strings cross as BSTRs and most flags as one-byte booleans.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Rt_Schematic
{
    /// <summary>
    /// The Guid is the interface's IID, which QueryInterface uses when the runtime casts a native
    /// object to this type. Changing it makes casts from existing native objects fail.
    /// </summary>
    [ComVisible(true),
     Guid("2BA73187-8DB6-452D-B6B1-4E3F96099FFC"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_ConnectionLine : ISch_BusEntry
    {
        /// <summary>
        /// With InterfaceIsIUnknown, base interfaces contribute no vtable slots. So every member
        /// reached through ISch_BusEntry is declared again here, starting right after IUnknown's
        /// three slots. Inserting, removing or reordering any line shifts all later slots and calls
        /// the wrong native method.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TObjectId GetState_ObjectId();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId();
        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();
        /// <summary>
        /// The iterator is taken by reference, so the native callee can replace the caller's
        /// interface variable. The runtime copies whatever the callee leaves there back into that
        /// variable.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
        void DeleteAll();
        void FreeAllContainedObjects();
        void SetState_Default(TUnitSystem argUnit);
        /// <summary>
        /// UnmanagedType.I1 marshals the result as a single byte, with zero meaning false and any
        /// other value true. The default four-byte BOOL would read the wrong width here.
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
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();
        /// <summary>
        /// TLocation, TCoordRect and the other structs cross the call by value. Their managed
        /// layout must therefore match the native one field for field, and the caller's copy is not
        /// altered.
        /// </summary>
        rt_basic.TLocation GetState_Location();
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
        void SetState_Location(rt_basic.TLocation argLocation);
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
        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void Mirror(rt_basic.TLocation argxis);
        void SetState_xSizeySize();
        void GraphicallyInvalidate();
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangle_Full();
        /// <summary>
        /// Unlike the other flags, argtEnd is marshalled as UnmanagedType.Bool, a four-byte Win32
        /// BOOL. The native slot therefore expects an int-sized value here.
        /// </summary>
        void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
        void ResetErrorFields();
        /// <summary>
        /// The marshaller converts each returned BSTR to a managed string and frees the native
        /// BSTR. Callers hold no native string memory afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();
        /// <summary>
        /// Corner, line width, line style and the inferred flag occupy the last slots. Appending
        /// new members after SetState_IsInferred leaves every earlier slot where it is.
        /// </summary>
        rt_basic.TLocation GetState_Corner();
        TSize GetState_LineWidth();
        TLineStyle GetState_LineStyle();
        void SetState_Corner(rt_basic.TLocation argLocation);
        void SetState_LineWidth(TSize argSize);
        void SetState_LineStyle(TLineStyle argStyle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsInferred();
        void SetState_IsInferred([MarshalAs(UnmanagedType.I1)] bool argB);
    }
}
