/*
 * Declares the COM contract for a schematic image object: a rectangle on the sheet that shows a
 * picture file, either embedded in the document or linked by file name. Calls go straight through
 * the native vtable in declaration order. The order is container and identity members, graphical
 * state and geometry, rectangle corner and outline style, image settings, then two path and save
 * calls. Slot positions are fixed by this order, so moving or inserting a member redirects every
 * call after it.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_Workspace;
using rt_basic;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic image: a picture file shown in a rectangle, embedded or linked.
    /// With an IUnknown-based interface, COM does not take the members of the listed base interfaces
    /// into the vtable, so the inherited members are declared again here, in native order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Image : ISch_Rectangle, ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// With [In] and BStr, the string is copied into a new BSTR for the call and nothing is
        /// copied back. As the first member after IUnknown's three entries, this sits in slot 3.
        /// </summary>
        void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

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
        /// The ref parameter lets the callee overwrite the caller's iterator variable, because the
        /// value is copied back after the call returns.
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
        string GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        /// <summary>
        /// The target container goes in as an interface pointer. Only the pointer is passed, not a
        /// copy of the object, so the callee works on the caller's object.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();

        /// <summary>
        /// Graphical members fill slots 29 to 71 here, in the same order as the hyperlink and
        /// junction interfaces in this namespace. All 43 entries must keep that order.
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

        void SetState_ErrorKind(TErrorKind argValue);

        void SetState_ErrorColor(uint argValue);

        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void RotateBy90(TLocation argCenter, TRotationBy90 arg);

        void MoveByXY(int argX, int argY);

        void MoveToXY(int argX, int argY);

        void Mirror(TLocation argxis);

        void SetState_xSizeySize();

        void GraphicallyInvalidate();

        TCoordRect BoundingRectangle();

        TCoordRect BoundingRectangle_Full();

        /// <summary>
        /// argtEnd is the one flag marshalled as a four-byte BOOL rather than a one-byte I1. That
        /// width belongs to the native call layout.
        /// </summary>
        void AddErrorString([In][MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

        void ResetErrorFields();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();

        /// <summary>
        /// Rectangle members start at slot 72. Five setters come first, for corner, line style,
        /// line width, solid fill and transparency. The five matching getters follow, through slot
        /// 81.
        /// </summary>
        void SetState_Corner(TLocation argLocation);

        void SetState_LineStyle(TLineStyle argValue);

        void SetState_LineWidth(TSize argSize);

        void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);

        TLocation GetState_Corner();

        TLineStyle GetState_LineStyle();

        TSize GetState_LineWidth();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();

        /// <summary>
        /// Image settings occupy slots 82 to 87. The embed-flag and file-name getters come first,
        /// then their setters, then the keep-aspect setter before its getter. Because the order is
        /// mixed, it has to be copied exactly rather than regrouped by getter and setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EmbedImage();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FileName();

        void SetState_EmbedImage([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_FileName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_KeepAspect([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_KeepAspect();
        /// <summary>The image file's full path.</summary>
        string FullPath();
        /// <summary>
        /// SaveImageToFile is slot 89, after FullPath in slot 88. Neither carries MarshalAs, but
        /// string parameters and returns on a COM interface default to BSTR marshalling, the same
        /// form as the annotated members.
        /// </summary>
        void SaveImageToFile(string fileName);
    }
}
