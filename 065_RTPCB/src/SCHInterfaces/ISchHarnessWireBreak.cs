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
    /// A break of a harness wire.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessWireBreak : ICrossSheetConnector, ILabel, IGraphicalObject, IBasicContainer
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        UInt32 GetState_BorderColor();
        void SetState_BorderColor(UInt32 argValue);
        UInt32 GetState_SecondaryColor();
        UInt32 GetState_TertiaryColor();
        UInt32 GetState_DefaultBorderColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyWire();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireUniqueId();
    }
}
