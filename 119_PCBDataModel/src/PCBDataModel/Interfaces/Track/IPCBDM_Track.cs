/*
 * Declares a COM-visible track interface, reached through IUnknown under a fixed GUID, whose state
 * is read and written through matched GetProperty_ and SetProperty_ pairs for two coordinate
 * pairs, a width, a sub-polygon index and two flags.
 */
using RT_PCB;
using Basic;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.SafeGenericList;

namespace PCBDataModel.Interfaces.Track
{
    /// <summary>
    ///  represents track
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1569DB9D-864F-49C1-A16B-E7B4F3B334FB")]
    public interface IPCBDM_Track : IPCBDM_Object
    {
        /// <summary>
        ///  unique id of the object
        /// </summary>
        nint UID();
        /// <summary>
        /// Marshalling the bool as I1 passes it across the COM boundary as a single byte instead of
        /// the default four-byte BOOL, so both sides must agree on that size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseForStub();
        void SetProperty_UseForStub([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_X1();
        void SetProperty_X1([In] int argValue);
        int GetProperty_Y1();
        void SetProperty_Y1([In] int argValue);
        int GetProperty_X2();
        void SetProperty_X2([In] int argValue);
        int GetProperty_Y2();
        void SetProperty_Y2([In] int argValue);
        int GetProperty_Width();
        void SetProperty_Width([In] int argValue);
        int GetProperty_SubPolyIndex();
        void SetProperty_SubPolyIndex([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SubnetJumper();
        void SetProperty_SubnetJumper([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
