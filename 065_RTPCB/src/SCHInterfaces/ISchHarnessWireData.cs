using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Data of a harness wire inside a bundle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessWireData : ISchHarnessBundleSubLineData, IBasicContainer
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Comment();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_EndVertex1ConnectedObjectUniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_EndVertex2ConnectedObjectUniqueId();
        void SetState_Length(long length);
        uint GetState_Color();
        void SetState_Color(uint color);
        void SetLengthType(Rt_Schematic.THarnessWireLengthType type);
    }
}
