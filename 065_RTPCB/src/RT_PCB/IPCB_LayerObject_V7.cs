/*
 * Extends the layer object COM contract with a layer name, both layer id forms (TV7_Layer and
 * TV6_Layer), a layer-stack membership test, a copper thickness setter and the attached dielectric
 * layer.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerObject_V7 : IPCB_LayerObject
    {
        string GetState_LayerName();

        void SetState_LayerName(string argName);

        Basic.TV7_Layer V7_LayerID();

        RT_PCB.TV6_Layer V6_LayerID();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsInLayerStack();

        void SetState_CopperThickness(int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_DielectricLayer Dielectric();
    }
}
