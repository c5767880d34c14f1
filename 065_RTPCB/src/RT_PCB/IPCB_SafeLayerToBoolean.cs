/*
 * Declares a COM map from layer to boolean. It supports reading and writing one layer's flag, a
 * whole-map string form, clearing and counting. It also gives access to its keys as a layer set
 * and to a layer iterator, and CopyTo writes the contents into another instance of the same
 * interface.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SafeLayerToBoolean
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_Data(Basic.TV7_Layer argLayer);

        void SetProperty_Data(Basic.TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] Boolean argValue);

        string GetProperty_AsString();

        void SetProperty_AsString(string argValue);

        void Clear();

        int Count();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerIterator LayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet Keys();

        void CopyTo([MarshalAs(UnmanagedType.Interface)] IPCB_SafeLayerToBoolean argTarget);
    }
}
