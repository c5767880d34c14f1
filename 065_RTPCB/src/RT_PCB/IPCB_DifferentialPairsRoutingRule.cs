/*
 * Declares the COM contract for a differential pair routing rule. Widths and gaps are each kept as
 * minimum, maximum and preferred values per TV7_Layer. The rule also has an uncoupled-length limit
 * and impedance-driven settings with a profile id and minimum, maximum and favoured impedances. A
 * second set of width and gap calls takes a substack id beside the layer, so values can differ per
 * layer within each substack. IPCB_Rule and IPCB_Primitive are both listed as bases.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DifferentialPairsRoutingRule : IPCB_Rule, IPCB_Primitive
    {
        /// <summary>
        /// Every width and gap getter takes a layer, so these values are held per layer rather than
        /// once for the whole rule.
        /// </summary>
        int GetState_MinWidth(Basic.TV7_Layer argLayer);

        int GetState_MaxWidth(Basic.TV7_Layer argLayer);

        int GetState_PreferedWidth(Basic.TV7_Layer argLayer);

        int GetState_MinGap(Basic.TV7_Layer argLayer);

        int GetState_MaxGap(Basic.TV7_Layer argLayer);

        int GetState_PreferedGap(Basic.TV7_Layer argLayer);

        void SetState_MinWidth(Basic.TV7_Layer argLayer, int argValue);

        void SetState_MaxWidth(Basic.TV7_Layer argLayer, int argValue);

        void SetState_PreferedWidth(Basic.TV7_Layer argLayer, int argValue);

        void SetState_MinGap(Basic.TV7_Layer argLayer, int argValue);

        void SetState_MaxGap(Basic.TV7_Layer argLayer, int argValue);

        void SetState_PreferedGap(Basic.TV7_Layer argLayer, int argValue);

        /// <summary>
        /// The uncoupled-length setter is declared before its getter, and since declaration order
        /// is the slot order, the two must stay in that order.
        /// </summary>
        void SetState_MaxUncoupledLength(int argValue);

        int GetState_MaxUncoupledLength();

        /// <summary>
        /// The impedance-driven flag crosses as a single byte in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_ImpedanceDriven();

        void SetState_ImpedanceDriven([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        string GetState_ImpedanceProfileId();

        void SetState_ImpedanceProfileId(string argValue);

        /// <summary>
        /// Impedances are doubles, while the widths and gaps above are integers.
        /// </summary>
        double GetState_MinImpedance();

        double GetState_MaxImpedance();

        double GetState_FavoredImpedance();

        void SetState_MinImpedance(double argValue);

        void SetState_MaxImpedance(double argValue);

        void SetState_FavoredImpedance(double argValue);

        // The widths and gaps on one layer within one substack (038's differential pair mapping).
        int GetState_MinWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        int GetState_MaxWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        int GetState_PreferedWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        int GetState_MinGapAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        int GetState_MaxGapAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        int GetState_PreferedGapAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId);

        /// <summary>
        /// The substack setters take the layer, then the substack id, then the value, so their
        /// first two arguments match the getters.
        /// </summary>
        void SetState_MinWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);

        void SetState_MaxWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);

        void SetState_PreferedWidthAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);

        void SetState_MinGapAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);

        void SetState_MaxGapAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);

        void SetState_PreferedGapAtSubStack(Basic.TV7_Layer argLayer, string argSubStackId, int argValue);
    }
}
