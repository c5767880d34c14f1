/*
 * Declares the COM contract for a host baseline dimension. It exposes an angle, an indexed list of
 * text locations with count, add, delete and clear calls, and indexed access to its text and track
 * parts.
 */
using System.Runtime.InteropServices;

namespace Dimenobj_intf
{
    /// <summary>
    /// The host's implementation of a baseline dimension.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBaselineDimensionImplementation : Dimenobj_intf.IDimensionImplementation
    {
        /// <summary>
        /// The two InitAfterCreation overloads take separate vtable slots in declared order.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        double GetProperty_Angle();
        void SetProperty_Angle(double argValue);
        /// <summary>
        /// The indexed getters and setters take a plain int index that these signatures do not
        /// range-check, and the count itself is settable through SetProperty_TextLocations_Count.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_TextLocations(int argIndex);
        void SetProperty_TextLocations(int argIndex, RT_PCB.TCoordPointWrapper argValue);
        int GetProperty_TextLocations_Count();
        void SetProperty_TextLocations_Count(int argValue);
        /// <summary>
        /// Each part accessor takes an int and returns an interface pointer, with one slot per
        /// accessor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation Texts(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Arrow1_Track1(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Arrow1_Track2(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Arrow2_Track1(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Arrow2_Track2(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Line_Track1(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Line_Track2(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Extension1_Track(int argI);
        [return: MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation Extension2_Track(int argI);
        void TextLocations_Add(RT_PCB.TCoordPointWrapper argPoint);
        void TextLocations_Delete(int argIndex);
        void TextLocations_DeleteLast();
        void TextLocations_Clear();
    }
}
