/*
 * Holds the via stitching settings: the net, template via, offsets, pullback, stagger, step and
 * via-pad clearance. Most setters come before their getters, so the vtable order is not paired.
 * Import_FromOptionsReader and Export_ToOptionsWriter take no arguments, so the host side decides
 * which reader or writer they use.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's via stitching options: the net the stitching vias take.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaStitchingOptions
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_Net();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Via GetState_TemplateVia();

        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);

        void SetState_OffsetX(int argValue);

        void SetState_OffsetY(int argValue);

        void SetState_Pullback(int argValue);

        /// <summary>
        /// Stagger crosses the boundary as a one-byte boolean.
        /// </summary>
        void SetState_Stagger([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Step(int argValue);

        void SetState_ViaPadClearance(int argValue);

        void Import_FromOptionsReader();

        void Export_ToOptionsWriter();

        int GetState_OffsetX();

        int GetState_OffsetY();

        int GetState_Pullback();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Stagger();

        int GetState_Step();

        int GetState_ViaPadClearance();
    }
}
