using Basic;
using RT_Workspace;
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// COM contract shared by every drawable schematic object, extending the basic container with
    /// location, colours, selection, drawing and error-marker state, plus move, rotate and mirror
    /// operations. With InterfaceIsIUnknown the vtable slots follow declaration order, so the
    /// container members redeclared with new come first and must keep the same order as in
    /// ISch_BasicContainer; the graphical members follow and must not be reordered or have members
    /// inserted among them. Interfaces derived from this one, such as the functional text frame,
    /// repeat these members in the same order, so any change here has to be mirrored there or their
    /// slots stop matching. The Guid must stay fixed while the layout stays fixed. Booleans use the
    /// one-byte I1 form throughout, except the end flag of AddErrorString, which is a four-byte
    /// BOOL. Colours are passed as unsigned 32-bit values. MoveByXY takes relative offsets, while
    /// MoveToXY takes an absolute target position.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("79FAF40A-C417-4229-998F-7E2F9DD04C2A")]
    public interface ISch_GraphicalObject : ISch_BasicContainer
    {
        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        new void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        new TObjectId GetState_ObjectId();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISch_BasicContainer GetState_SchBasicContainer();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISch_Document GetState_OwnerSchDocument();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_Text();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_Handle();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_UniqueId();

        /// <summary>
        /// Add the argument object as a child of the argument object.
        /// </summary>
        new void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// Add (and independently assign the Owner and UniqueID) of the
        /// sub object as a child of the argument object.
        /// </summary>
        new void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// Remove the argument object from the list of children of the argument object.
        /// </summary>
        new void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        /// <summary>
        /// Get an iterator that allows the crawling through all the children object in
        /// the composite-design object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISch_Iterator SchIterator_Create();

        /// <summary>
        /// Destroy the argument iterator.
        /// </summary>
        new void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        /// <summary>
        /// Delete all sub-objects and all sub-containers.
        /// </summary>
        new void DeleteAll();

        /// <summary>
        /// Completely dissociate all the sub-objects from the argument object and also completely
        /// delete all the collections that register the children object of the argument object.
        /// </summary>
        new void FreeAllContainedObjects();

        /// <summary>
        /// Invokes the standard set default state method
        /// for the specific object.
        /// </summary>
        new void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// Imports the design object from the user and places
        /// on the cursor position within the sheet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Import_FromUser();

        /// <summary>
        /// Invokes the PreProcessing function before the failed Import From User.
        /// </summary>
        new void PreProcess_Import_FromUser();

        /// <summary>
        /// Invokes the PostProcessing function after the failed Import From User.
        /// </summary>
        new void PostProcess_Import_FromUser();

        /// <summary>
        /// Gets the identifier string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_IdentifierString();

        /// <summary>
        /// Gets the description.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_DescriptionString();

        /// <summary>
        /// Uses the standard method to create a new clone from
        /// the module, i.e. using a default object constructor
        /// calling the SetState_Default method and copying the
        /// specific object fields. Bit different is that this
        /// methods assign same Unique ID and Next List to the
        /// object copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISch_BasicContainer Replicate();

        /// <summary>
        /// Performs the Copy TO operation on the argument container.
        /// </summary>
        new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        /// <summary>
        /// Exports the design object into pame=value pairs string list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String ExportToParameters();

        /// <summary>
        /// Gets the object's parameter by its name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        /// <summary>
        /// Gets the parent wiring diagram Unique ID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_WiringDiagramOriginUniqueId();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        rt_basic.TLocation GetState_Location();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        UInt32 GetState_Color();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        UInt32 GetState_AreaColor();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        Int32 GetState_OwnerPartId();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        byte GetState_OwnerPartDisplayMode();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_LiveHighlightValue();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        RT_Workspace.TErrorKind GetState_ErrorKind();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        UInt32 GetState_ErrorColor();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ErrorString();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();

        /// <summary>
        /// Get the state of the obj.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_Location(rt_basic.TLocation argLocation);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_Color(UInt32 argColor);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_AreaColor(UInt32 argColor);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_OwnerPartId(Int32 argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_OwnerPartDisplayMode(byte argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_ErrorColor(UInt32 argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the state of the obj according to the param.
        /// </summary>
        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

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
        void SetState_xSizeySize();

        /// <summary>
        /// Visually invalidates the area for this object.
        /// </summary>
        void GraphicallyInvalidate();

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
    }
}
