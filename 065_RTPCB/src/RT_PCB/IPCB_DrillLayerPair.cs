/*
 * Declares the COM contract for a drill layer pair on a board. It gives the owning board, a name
 * and description, the low and high layers as TV6_Layer, start and stop layer objects, the pair's
 * type, a backdrill flag and counter-hole parameters. A pair can be compared with another, checked
 * against or added to a substack by id, and set to plot drill drawings and guides.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DrillLayerPair
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        string GetState_Name();

        string GetState_Description();

        RT_PCB.TV6_Layer GetState_LowLayer();

        RT_PCB.TV6_Layer GetState_HighLayer();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerObject GetState_StartLayer();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerObject GetState_StopLayer();

        RT_PCB.TDrillLayerPairType GetState_DrillLayerPairType();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_IsBackdrill();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_CounterHoleParams GetProperty_Params();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSimilarTo([MarshalAs(UnmanagedType.Interface)] IPCB_DrillLayerPair argOther);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsDefinedIn(string argSubstackId);

        void AddToSubstack(string argSubstackId);

        /// <summary>
        /// The two plot flags have setters but no getters in this interface.
        /// </summary>
        void SetState_PlotDrillDrawing([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_PlotDrillGuide([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    }
}
