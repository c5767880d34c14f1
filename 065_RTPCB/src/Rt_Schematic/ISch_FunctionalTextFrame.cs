using Basic;
using RT_Workspace;
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A516DAC3-4646-48F0-B4E1-F80B28530E6B")]
    public interface ISch_FunctionalTextFrame : ISch_TextFrame, ISch_Rectangle, ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        TObjectId GetState_ObjectId();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Text();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Handle();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_UniqueId();

        /// <summary>
        /// Add the argument object as a child of the argument object.
        /// </summary>
        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// Add (and independently assign the Owner and UniqueID) of the
        /// sub object as a child of the argument object.
        /// </summary>
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// Remove the argument object from the list of children of the argument object.
        /// </summary>
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// Get an iterator that allows the crawling through all the children object in
        /// the composite-design object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// Destroy the argument iterator.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        /// <summary>
        /// Delete all sub-objects and all sub-containers.
        /// </summary>
        void DeleteAll();

        /// <summary>
        /// Completely dissociate all the sub-objects from the argument object and also completely
        /// delete all the collections that register the children object of the argument object.
        /// </summary>
        void FreeAllContainedObjects();

        /// <summary>
        /// Invokes the standard set default state method
        /// for the specific object.
        /// </summary>
        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// Imports the design object from the user and places
        /// on the cursor position within the sheet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        /// <summary>
        /// Invokes the PreProcessing function before the failed Import From User.
        /// </summary>
        void PreProcess_Import_FromUser();

        /// <summary>
        /// Invokes the PostProcessing function after the failed Import From User.
        /// </summary>
        void PostProcess_Import_FromUser();

        /// <summary>
        /// Gets the identifier string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_IdentifierString();

        /// <summary>
        /// Gets the description.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptionString();

        /// <summary>
        /// Uses the standard method to create a new clone from
        /// the module, i.e. using a default object constructor
        /// calling the SetState_Default method and copying the
        /// specific object fields. Bit different is that this
        /// methods assign same Unique ID and Next List to the
        /// object copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        /// <summary>
        /// Performs the Copy TO operation on the argument container.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        /// <summary>
        /// Exports the design object into pame=value pairs string list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String ExportToParameters();

        /// <summary>
        /// Gets the object's parameter by its name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        /// <summary>
        /// Gets the parent wiring diagram Unique ID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_WiringDiagramOriginUniqueId();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new rt_basic.TLocation GetState_Location();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new UInt32 GetState_Color();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new UInt32 GetState_AreaColor();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Selection();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_EnableDraw();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Disabled();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Dimmed();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new Int32 GetState_OwnerPartId();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new byte GetState_OwnerPartDisplayMode();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_LiveHighlightValue();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new RT_Workspace.TErrorKind GetState_ErrorKind();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new UInt32 GetState_ErrorColor();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DisplayError();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_ErrorString();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_CompilationMasked();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_GraphicallyLocked();

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Location(rt_basic.TLocation argLocation);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Color(UInt32 argColor);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_AreaColor(UInt32 argColor);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_OwnerPartId(Int32 argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_OwnerPartDisplayMode(byte argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_ErrorColor(UInt32 argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Rotate this graphical object by the argument rotate value around
        /// the argument centerpoint.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

        /// <summary>
        /// Move this graphical object by the argument X and Y relative distance.
        /// </summary>
        void MoveByXY(System.Int32 argX, System.Int32 argY);

        /// <summary>
        /// Move this graphical object to the argument setting position.
        /// </summary>
        void MoveToXY(System.Int32 argX, System.Int32 argY);

        /// <summary>
        /// Mirror this graphical object on the argument X and Y axis.
        /// </summary>
        void Mirror(rt_basic.TLocation argxis);

        /// <summary>
        /// Sets the x-size and y-size.
        /// </summary>
        new void SetState_xSizeySize();

        /// <summary>
        /// Visually invalidates the area for this object.
        /// </summary>
        new void GraphicallyInvalidate();

        /// <summary>
        /// Get the bounding rectangle for this graphical object.
        /// </summary>
        Basic.TCoordRect BoundingRectangle();

        /// <summary>
        /// Get the full bounding rectangle for a graphical object.
        /// </summary>
        Basic.TCoordRect BoundingRectangle_Full();

        /// <summary>
        /// Add an error string to record a design error (we need be a complex error description).
        /// </summary>
        void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argErrorString, [MarshalAs(UnmanagedType.Bool)] System.Boolean argtEnd);

        /// <summary>
        /// Resets all the error-marker-related fields.
        /// </summary>
        void ResetErrorFields();

        /// <summary>
        /// Gets the unique hash of the object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetHash();

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Corner(rt_basic.TLocation argLocation);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_LineStyle(TLineStyle argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_LineWidth(TSize argSize);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new rt_basic.TLocation GetState_Corner();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new TLineStyle GetState_LineStyle();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new TSize GetState_LineWidth();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsSolid();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Transparent();

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_FontId(System.Int32 argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_TextColor(UInt32 argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_Alignment(THorizontalAlign argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_WordWrap([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_ShowBorder([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_ClipToRect([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_TextMargin(System.Int32 argValue);

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        System.Int32 GetState_FontId();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new UInt32 GetState_TextColor();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new THorizontalAlign GetState_Alignment();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_WordWrap();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowBorder();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ClipToRect();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        System.Int32 GetState_TextMargin();
    }
}
