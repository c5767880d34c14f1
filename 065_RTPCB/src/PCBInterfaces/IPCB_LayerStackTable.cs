/*
 * Declares a board primitive that draws a layer stack table, exposing its font, line width, first
 * corner, rotation, alignment, units, board map scale, drawing flags and columns through GetState_
 * and SetState_ pairs, plus Invalidate.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// Under COM interop the members of IPCB_Primitive are not laid into this vtable; only the
    /// members declared here fill its slots, in this order, starting with GetState_UseFont.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerStackTable : RT_PCB.IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Text GetState_UseFont();

        int GetState_LineWidth();

        void SetState_LineWidth(int argValue);

        void Invalidate();

        int GetState_X1Location();

        int GetState_Y1Location();

        double GetState_Rotation();

        void SetState_Rotation(double argValue);

        RT_PCB.TSmartUnionAlignmentType GetState_Alignment();

        RT_PCB.TUnit GetState_Units();

        int GetState_BoardMapScale();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_IsDrawMap();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_ShowTotalThickness();

        void SetState_Alignment(RT_PCB.TSmartUnionAlignmentType argValue);

        void SetState_Units(RT_PCB.TUnit argValue);

        void SetState_BoardMapScale(int argValue);

        void SetState_IsDrawMap([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_ShowTotalThickness([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackTableColumns GetState_Columns();
    }
}
