/*
 * Declares the COM contract for a harness splice that the schematic code treats as a label, a
 * graphical object and a container, all called through one IUnknown-based vtable. Since .NET lays
 * that vtable out only from this interface's own declarations, members from every base are
 * repeated here in a fixed order: container members first, then the shared graphical state, then
 * the text members, then the splice-specific members. The native implementation matches by slot
 * position, so new members belong at the end. Strings are BSTR, most booleans are one byte, and
 * object results are interface pointers.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    // -----------------------------
    // ISch_HarnessSplice
    // -----------------------------
    [ComVisible(true)]
    [Guid("EF87E215-1AD2-4323-9CA9-92390A4A831F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HarnessSplice : ISch_Label, ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// Slot order, not name, decides which native method runs, so this block must stay in the
        /// same sequence as the native object.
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
        /// new hides the inherited member of the same signature so it gets its own slot at this
        /// position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_UniqueId();

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// Passed by ref so the callee can write back to the caller's iterator variable while
        /// releasing it.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
        new void DeleteAll();
        new void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// The boolean result is a single byte because of I1; dropping the attribute would make the
        /// marshaller expect four bytes.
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
        /// From here to GetHash the members repeat the shared graphical-object block: a getter
        /// group, then the matching setter group, then geometry and error helpers.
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
        /// The enum crosses the boundary as its underlying integer value, so its member values must
        /// match the native definitions.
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

        /// <summary>
        /// The setters follow their getters as a separate run; pairing them by name does not pair
        /// their slots.
        /// </summary>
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
        /// Rotation takes an explicit centre location, so the result depends on that point and not
        /// only on the object's own location.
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
        /// argtEnd is marshaled as a four-byte Win32 BOOL, unlike the one-byte booleans elsewhere
        /// in this interface, so the native side reads a full 32-bit value for it.
        /// </summary>
        void AddErrorString([MarshalAs(UnmanagedType.BStr), In] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
        void ResetErrorFields();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();

        /// <summary>
        /// The label text members start here: font, orientation, justification, override text and
        /// mirroring setters, followed by their getters.
        /// </summary>
        void SetState_FontId(int argFontId);
        void SetState_Orientation(TRotationBy90 argRotation);
        void SetState_Justification(TTextJustification argValue);
        void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr)] string argS);
        void SetState_IsMirrored([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_FontId();
        TRotationBy90 GetState_Orientation();
        TTextJustification GetState_Justification();

        /// <summary>
        /// The display, formula and calculated string getters each return a fresh BSTR that the
        /// marshaller turns into a managed string.
        /// </summary>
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

        /// <summary>
        /// Returns the designator as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Designator GetState_SchDesignator();

        /// <summary>
        /// The splice-specific members begin here, after all inherited blocks.
        /// </summary>
        void SetState_Style(THarnessSpliceStyle argStyle);

        THarnessSpliceStyle GetState_Style();

        /// <summary>
        /// Wires are fetched by index; the count getter that follows is the only bound this
        /// interface exposes, so callers loop up to it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireUniqueId(int argIndex);

        int GetState_ConnectedWiresUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyWire();

        /// <summary>
        /// Only one inline wire identifier is exposed, with no index, unlike the indexed list of
        /// connected wires above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedInlineWireUniqueId();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyInlineWire();

        /// <summary>
        /// Border colour is a separate unsigned 32-bit value from the colour and area colour set
        /// earlier.
        /// </summary>
        void SetState_BorderColor(uint argColor);

        uint GetState_BorderColor();

        /// <summary>
        /// The designator lock pair occupies the last slots, so any new member must be added after
        /// it to keep every earlier slot in place.
        /// </summary>
        void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DesignatorLocked();
    }
}
