/*
 * Declares the COM contract for a width rule. It holds minimum, maximum and favoured widths per
 * TV7_Layer, impedance-driven settings with a profile id and three impedance values, and a flag
 * for checking connected copper. A second set of width calls takes a substack id beside the layer.
 * IPCB_Rule and IPCB_Primitive are listed as bases, and the member order here is the slot layout
 * the native side binds to.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxMinWidthConstraint : IPCB_Rule, IPCB_Primitive
    {
        /// <summary>
        /// Widths are integers kept per layer, while the impedance values further down are doubles
        /// held once for the rule.
        /// </summary>
        int GetState_MinWidth(Basic.TV7_Layer argLayer);

        int GetState_MaxWidth(Basic.TV7_Layer argLayer);

        int GetState_FavoredWidth(Basic.TV7_Layer argLayer);

        void SetState_MinWidth(Basic.TV7_Layer argLayer, int argValue);

        void SetState_MaxWidth(Basic.TV7_Layer argLayer, int argValue);

        void SetState_FavoredWidth(Basic.TV7_Layer argLayer, int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_ImpedanceDriven();

        void SetState_ImpedanceDriven([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        string GetState_ImpedanceProfileId();

        void SetState_ImpedanceProfileId(string argValue);

        double GetState_MinImpedance();

        double GetState_MaxImpedance();

        double GetState_FavoredImpedance();

        void SetState_MinImpedance(double argValue);

        void SetState_MaxImpedance(double argValue);

        void SetState_FavoredImpedance(double argValue);

        /// <summary>
        /// Like the impedance-driven flag, this flag crosses as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_CheckConnectedCopper();

        void SetState_CheckConnectedCopper([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        // The widths on one layer within one substack (038's width mapping; the substack by its id).
        int GetState_MinWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        int GetState_MaxWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        int GetState_FavoredWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        /// <summary>
        /// The arguments run layer, substack id, then value, so the value is always the last
        /// argument in these setters.
        /// </summary>
        void SetState_MinWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);

        void SetState_MaxWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);

        void SetState_FavoredWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);
    }
}
