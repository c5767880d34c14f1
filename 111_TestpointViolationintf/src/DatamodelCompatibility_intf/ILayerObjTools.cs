/*
 * A one-method IUnknown-based COM interface that inserts a layer pair into a master layer stack
 * for the given layer and returns a layer object.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("B75E585B-D3C0-4C8C-984C-665FAFCBCE69")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerObjTools
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        LayerObj_intf.ILayerObjectImplementation InsertLayerPairAutomatic([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.IMasterLayerStackImplementation argMasterStack, [In] RT_PCB.TV7_LayerWrapper argLayer);
    }
}
