/*
 * Declares the IUnknown-based COM contract of a schematic designator object. It covers state
 * getters and setters for text, graphics, error display and parameter fields, along with container
 * calls that add, remove and iterate ISch_BasicContainer children. It also covers geometric edits
 * such as rotation, mirroring and moves. Each method's position is its vtable slot, so declaration
 * order must match the implementer exactly. Strings cross as BSTRs and bools as one-byte values,
 * except the second argument of AddErrorString, which is marshalled as a four-byte Win32 BOOL.
 */
using System;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// The runtime lays out this interface's vtable only from the members declared in this body,
    /// after IUnknown's three slots, not from the listed base interfaces. Removing or reordering
    /// any member here shifts every later slot.
    /// </summary>
    [ComVisible(true),
     Guid("EC2EDF82-7240-4CDA-BC3C-852ABC487B33"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Designator : ISch_Parameter, ISch_ComplexText, ISch_Label, ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// Getters and setters are spread across separate groups, and slot position comes from
        /// textual order alone. A member added anywhere but the end moves every member after it.
        /// </summary>
        void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        TObjectId GetState_ObjectId();

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, which holds a
        /// COM reference until it is released.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();

        //------------------------------------------------------------------------------
        // Access Methods
        //------------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();

        /// <summary>
        /// The implementer allocates the BSTR; the marshaller copies it into a .NET string and then
        /// frees it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId();

        //------------------------------------------------------------------------------
        // Special Methods
        //------------------------------------------------------------------------------

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject/*In_MustBeMarshaledAsParameter*/);

        /// <summary>
        /// Takes the same ISch_BasicContainer child type as AddSchObject above and RemoveSchObject
        /// below. Replicate returns that same type, so its result can be passed straight back in.
        /// </summary>
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject/*In_MustBeMarshaledAsParameter*/);

        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject/*In_MustBeMarshaledAsParameter*/);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// ref marshals the iterator pointer both ways. The implementer receives the caller's
        /// reference and may write a different one, such as null, back, so after the call the
        /// caller's variable holds whatever the implementer left.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        void DeleteAll();

        void FreeAllContainedObjects();

        //------------------------------------------------------------------------------
        // Default Methods
        //------------------------------------------------------------------------------

        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// Returns a one-byte bool. Without PreserveSig a failing HRESULT surfaces as a
        /// COMException rather than false, so false means the call itself succeeded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();

        void PostProcess_Import_FromUser();

        //------------------------------------------------------------------------------
        // InterfaceMethods
        //------------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString();

        /// <summary>
        /// Replicate returns an interface pointer that its runtime callable wrapper keeps
        /// referenced until the wrapper is released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        /// <summary>
        /// [In] marshals only from caller to callee. For an interface pointer only the reference
        /// passes, so the implementer acts on the caller's object itself, not on a copy.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();

        //------------------------------------------------------------------------------
        // GraphicalAccessMethods
        //------------------------------------------------------------------------------

        rt_basic.TLocation GetState_Location();

        /// <summary>
        /// Colours are plain 32-bit uint values with no MarshalAs; the channel layout within them
        /// is left to the implementer.
        /// </summary>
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

        /// <summary>
        /// OwnerPartId is a signed 32-bit int and OwnerPartDisplayMode a single byte, so display
        /// modes above 255 cannot cross this interface.
        /// </summary>
        int GetState_OwnerPartId();

        byte GetState_OwnerPartDisplayMode();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue();

        TErrorKind GetState_ErrorKind();

        uint GetState_ErrorColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();

        //------------------------------------------------------------------------------
        // GraphicalSpecialMethods
        //------------------------------------------------------------------------------

        void SetState_Location(rt_basic.TLocation argLocation);

        /// <summary>
        /// The setters mirror the getter group above member for member, but they sit in their own
        /// block of slots; that block's order matters independently.
        /// </summary>
        void SetState_Color(uint argColor);

        void SetState_AreaColor(uint argColor);

        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_OwnerPartId(int argValue);

        void SetState_OwnerPartDisplayMode(byte argValue);

        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ErrorKind(TErrorKind argValue);

        void SetState_ErrorColor(uint argValue);

        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ErrorString([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        //------------------------------------------------------------------------------
        // GraphicalMethods
        //------------------------------------------------------------------------------

        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

        /// <summary>
        /// MoveByXY and MoveToXY both take two 32-bit ints, so coordinates must fit in int range.
        /// Because their signatures are identical, swapping their order would silently send calls
        /// to the other method.
        /// </summary>
        void MoveByXY(int argX, int argY);

        void MoveToXY(int argX, int argY);

        void Mirror(rt_basic.TLocation argxis);

        void SetState_xSizeySize();

        void GraphicallyInvalidate();

        /// <summary>
        /// Basic.TCoordRect is returned by value, so its .NET field layout must match the native
        /// one field for field.
        /// </summary>
        Basic.TCoordRect BoundingRectangle();

        Basic.TCoordRect BoundingRectangle_Full();

        //------------------------------------------------------------------------------
        // GraphicalSpecialMethods
        //------------------------------------------------------------------------------

        void AddErrorString([In] [MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

        void ResetErrorFields();

        //------------------------------------------------------------------------------
        // Access Methods
        //------------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();

        //------------------------------------------------------------------------------
        // Text Special Methods
        //------------------------------------------------------------------------------

        void SetState_FontId(int argFontId);

        void SetState_Orientation(TRotationBy90 argRotation);

        void SetState_Justification(TTextJustification argValue);

        /// <summary>
        /// A null .NET string crosses as a null BSTR, both here and in the matching
        /// GetState_OverrideDisplayString.
        /// </summary>
        void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr)] string argS);

        void SetState_IsMirrored([MarshalAs(UnmanagedType.I1)] bool argValue);

        //------------------------------------------------------------------------------
        // Text Access Methods
        //------------------------------------------------------------------------------

        int GetState_FontId();

        TRotationBy90 GetState_Orientation();

        TTextJustification GetState_Justification();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Formula();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CalculatedValueString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SimpleCalculatedString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OverrideDisplayString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMirrored();

        //------------------------------------------------------------------------------
        // TextSpecialMethods
        //------------------------------------------------------------------------------

        void SetState_Autoposition([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_IsHidden([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_TextHorzAnchor(TTextHorzAnchor arg);

        void SetState_TextVertAnchor(TTextVertAnchor arg);

        //------------------------------------------------------------------------------
        // TextAccessMethods
        //------------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Autoposition();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHidden();

        TTextHorzAnchor GetState_TextHorzAnchor();

        TTextVertAnchor GetState_TextVertAnchor();

        //------------------------------------------------------------------------------
        // Special Methods
        //------------------------------------------------------------------------------

        void SetState_ReadOnlyState(TParameter_ReadOnlyState argR);

        void SetState_Description([MarshalAs(UnmanagedType.BStr)] string argS);

        void SetState_AllowLibrarySynchronize([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_AllowDatabaseSynchronize([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argS);

        void SetState_ShowName([MarshalAs(UnmanagedType.I1)] bool argN);

        /// <summary>
        /// The enum-typed setters here pass their values with default marshalling, so their
        /// underlying size must match the native definitions.
        /// </summary>
        void SetState_ParamType(TParameterType argN);

        //------------------------------------------------------------------------------
        // Access Methods
        //------------------------------------------------------------------------------

        TParameter_ReadOnlyState GetState_ReadOnlyState();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowLibrarySynchronize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowDatabaseSynchronize();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowName();

        TParameterType GetState_ParamType();

        /// <summary>
        /// The read-only and rule flags below have only getters in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NameIsReadOnly();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ValueIsReadOnly();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsRule();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSystemParameter();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConfigurable();

        /// <summary>
        /// Passes an IVariantOption interface pointer; GetState_VariantOption in the next slot
        /// returns the same type.
        /// </summary>
        void SetState_VariantOption([MarshalAs(UnmanagedType.Interface)] IVariantOption argV);

        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantOption GetState_VariantOption();
        
        /// <summary>
        /// The physical designator getter and setter take the last two slots, so new members can be
        /// appended after them without moving any existing slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PhysicalDesignator();

        void SetState_PhysicalDesignator([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
