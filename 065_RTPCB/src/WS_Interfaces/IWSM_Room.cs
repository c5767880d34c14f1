using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// COM interface for a placement room, exposed through IUnknown only, so callers bind by vtable
    /// order rather than by name. Members must keep their declared order, because inserting,
    /// removing or reordering any method shifts every slot after it and breaks existing clients.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("DDD595CC-94B5-4986-9276-C7B110384D6B")]
    public interface IWSM_Room : IRoom, IDMObject
    {
        /// <summary>
        /// Retrieves the address of the DM object.
        /// </summary>
        /// <returns>The address of the DM object.</returns>
        IntPtr DM_ObjectAdress();

        /// <summary>
        /// Retrieves the parameter at the specified index.
        /// </summary>
        /// <param name="argIndex">The index of the parameter.</param>
        /// <returns>The parameter at the specified index.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        /// <summary>
        /// Returns the parameter count.
        /// </summary>
        /// <returns>The parameter count.</returns>
        int DM_ParameterCount();

        /// <summary>
        /// Determines whether the object is an inferred object.
        /// </summary>
        /// <returns>True if the object is an inferred object; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        /// <summary>
        /// Retrieves the X-coordinate of the location.
        /// </summary>
        /// <returns>The X-coordinate of the location.</returns>
        int DM_LocationX();

        /// <summary>
        /// Returns the Y coordinate of the location.
        /// </summary>
        /// <returns>The Y coordinate of the location.</returns>
        int DM_LocationY();

        /// <summary>
        /// Returns the value of the general field.
        /// </summary>
        /// <returns>The value of the general field.</returns>
        int DM_GeneralField();

        /// <summary>
        /// Returns the location of the object as a string.
        /// </summary>
        /// <returns>The location of the object as a string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();

        /// <summary>
        /// Retrieves the long descriptor string.
        /// </summary>
        /// <returns>The long descriptor string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();

        /// <summary>
        /// Retrieves the short descriptor string.
        /// </summary>
        /// <returns>The short descriptor string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();

        /// <summary>
        /// Retrieves the string representation of the object kind.
        /// </summary>
        /// <returns>The string representation of the object kind.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();

        /// <summary>
        /// Returns the string representation of the object kind for cross probing.
        /// </summary>
        /// <returns>The string representation of the object kind.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();

        /// <summary>
        /// Retrieves the primary cross-probe string.
        /// </summary>
        /// <returns>The primary cross-probe string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();

        /// <summary>
        /// Returns the secondary cross probe string.
        /// </summary>
        /// <returns>The secondary cross probe string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();

        /// <summary>
        /// Retrieves the full cross-probe string.
        /// </summary>
        /// <returns>The full cross-probe string.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();

        /// <summary>
        /// Retrieves the image index.
        /// </summary>
        /// <returns>The image index.</returns>
        int DM_ImageIndex();

        /// <summary>
        /// Retrieves the owner document of the object.
        /// </summary>
        /// <returns>The owner document of the object.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();

        /// <summary>
        /// Returns the name of the owner document.
        /// </summary>
        /// <returns>The name of the owner document.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();

        /// <summary>
        /// Returns the full path of the owner document.
        /// </summary>
        /// <returns>The full path of the owner document.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();

        /// <summary>
        /// Retrieves the current sheet instance number.
        /// </summary>
        /// <returns>The current sheet instance number.</returns>
        int DM_CurrentSheetInstanceNumber();

        /// <summary>
        /// Determines whether the object is valid for navigation.
        /// </summary>
        /// <returns>True if the object is valid for navigation; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();

        /// <summary>
        /// Returns the index of the net in the flat context.
        /// </summary>
        /// <returns>The index of the net in the flat context.</returns>
        int DM_NetIndex_Flat();

        /// <summary>
        /// Retrieves the index of the net in the sheet.
        /// </summary>
        /// <returns>The index of the net in the sheet.</returns>
        int DM_NetIndex_Sheet();

        /// <summary>
        /// Returns the index of the net in the sub-net.
        /// </summary>
        /// <returns>The index of the net in the sub-net.</returns>
        int DM_NetIndex_SubNet();

        /// <summary>
        /// Logical and physical sheet indices are reported separately and need not match for the
        /// same object.
        /// </summary>
        int DM_SheetIndex_Logical();

        int DM_SheetIndex_Physical();

        /// <summary>
        /// Raw native handles for the PCB and schematic sides. They are plain pointers with no
        /// lifetime management on this side, so they must not be stored past the life of the
        /// object.
        /// </summary>
        IntPtr DM_PCBObjectHandle();

        IntPtr DM_SCHObjectHandle();

        /// <summary>
        /// String forms of the PCB and schematic handles, returned as BSTRs, for use where a
        /// pointer cannot be passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// The VCS project is passed as an untyped COM interface. The getter and setter must stay
        /// paired and keep the same marshalling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)]
            object argValue);
        /// <summary>
        /// The I1 return marshals the bool as a single byte rather than the default four-byte BOOL,
        /// matching the other bool members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)]
            string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)]
            IParameter argParameter);
        /// <summary>
        /// DM_ObjectKind is the typed counterpart of DM_ObjectKindString.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        /// <summary>
        /// Retrieves a parameter by its name.
        /// </summary>
        /// <param name="argParameterName">The name of the parameter to retrieve.</param>
        /// <returns>The parameter with the specified name.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);
        
        /// <summary>
        /// Adds a parameter base to the DM object.
        /// </summary>
        /// <param name="argName">The name of the parameter.</param>
        /// <param name="argValue">The value of the parameter.</param>
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        /// <summary>
        /// Performs the base cross probe.
        /// </summary>
        void DM_DoCrossProbeBase();

        /// <summary>
        /// The bounding rectangles come back by value as TRect, so their layout must match the
        /// native struct exactly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        /// <summary>
        /// Check this before using handles or geometry from an object that may have been destroyed
        /// on the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// Room extents as separate low and high coordinates, in the same integer units as
        /// DM_LocationX and DM_LocationY.
        /// </summary>
        int DM_LX();
        int DM_LY();
        int DM_HX();
        int DM_HY();
        /// <summary>
        /// The room name and scope expression identify which objects the room applies to.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_RoomName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Scope1Expression();
        int DM_Layer();
        /// <summary>
        /// Binds this room to a PCB room object, passed as an untyped interface.
        /// </summary>
        void DM_SetRoomPCBHandle([MarshalAs(UnmanagedType.Interface)]
            object argPCBRoomHandle);
        /// <summary>
        /// ComponentClass takes no DM_ prefix, unlike the members above it; the vtable slot is what
        /// matters, not the name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentClass ComponentClass();
    }
}
