/*
 * Declares the COM contract for a cross-sheet connector, which derives from ISch_PowerObject and
 * reaches native code through an IUnknown vtable. The regions lay out the slots in order: basic
 * container, parameters, graphical object, label, power object, then the connector's own style and
 * cross-reference members. Base interfaces add no slots under IUnknown interop, so every inherited
 * member is declared again here. Moving one across regions shifts all later calls onto the wrong
 * native method. Strings travel as BSTRs and flags as one-byte booleans.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Rt_Schematic
{
    /// <summary>
    /// The runtime queries for the IID in this Guid when casting a native connector to this
    /// interface. It therefore has to match the IID the native object answers to.
    /// </summary>
    [ComVisible(true),
     Guid("58C5A7F9-78FC-4421-AD82-D87206A5EE61"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_CrossSheetConnector : ISch_PowerObject
    {
        #region impl ISch_BasicContainer
        /// <summary>
        /// The basic container block starts at the first slot after IUnknown's three. Through
        /// GetState_WiringDiagramOriginUniqueId it follows ISch_ConnectivityStorage member for
        /// member.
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
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
        #endregion

        #region impl ISch_Parameters
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();
        #endregion

        #region impl ISch_GraphicalObject
        /// <summary>
        /// The graphical block follows the parameter block. It runs from GetState_Location to
        /// GetHash in the same order as in ISch_ConnectionLine.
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
        /// <summary>
        /// Coordinates are plain 32-bit ints passed by value, and the rotation and mirror centres
        /// are TLocation structs copied into the call.
        /// </summary>
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void Mirror(rt_basic.TLocation argxis);
        void SetState_xSizeySize();
        void GraphicallyInvalidate();
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangle_Full();
        /// <summary>
        /// argtEnd is marshalled as a four-byte Win32 BOOL, unlike the one-byte I1 booleans around
        /// it.
        /// </summary>
        void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
        void ResetErrorFields();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();
        #endregion

        #region impl ISch_Label
        /// <summary>
        /// The label block follows the graphical block. SetState_OverrideDisplayString has no [In],
        /// but a managed string parameter is marshalled in only by default, so it still passes one
        /// way as a temporary BSTR.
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
        /// The display string, formula, calculated value, simple calculated string and override
        /// string each come back as a separate BSTR. The marshaller frees each one after converting
        /// it.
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
        #endregion impl ISch_Label

        #region impl ISch_PowerObject
        /// <summary>
        /// The power object block follows the label block. GetState_IsCustomStyle is read-only
        /// here, since this interface declares no matching setter.
        /// </summary>
        void SetState_Style(TPowerObjectStyle argStyle);
        TPowerObjectStyle GetState_Style();
        void SetState_ShowNetName([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowNetName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsCustomStyle();
        #endregion impl ISch_PowerObject

        #region own
        /// <summary>
        /// The connector's own members occupy the final slots, after every inherited block. Members
        /// appended after GetState_CrossRef leave all inherited slots unchanged.
        /// </summary>
        TCrossSheetConnectorStyle GetCrossSheetConnectorStyle();
        void SetCrossSheetConnectorStyle([In] TCrossSheetConnectorStyle argValue);
        /// <summary>
        /// SetState_CrossRef takes its string without [In], which for a managed string still
        /// marshals it one way into a temporary BSTR.
        /// </summary>
        void SetState_CrossRef([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DeleteCrossRef();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CrossRef();
        #endregion own
    }
}
