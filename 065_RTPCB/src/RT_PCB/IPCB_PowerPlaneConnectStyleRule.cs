/*
 * Reads and writes a plane-connect rule as five settings: style, air gap, conductor width, entries
 * and expansion. Each setting has a plain getter/setter pair and a pair keyed by
 * TPlaneConnectPrimitiveType. The last slot answers with a one-byte boolean about pad and via
 * parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_PowerPlaneConnectStyleRule: the settings of its kind (power plane
    /// connect style) that the comparison, the changes applier and the constraints manager read and
    /// set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PowerPlaneConnectStyleRule : IPCB_Rule, IPCB_Primitive
    {
        TPlaneConnectStyle GetState_PlaneConnectStyle();

        void SetState_PlaneConnectStyle(TPlaneConnectStyle argValue);

        /// <summary>
        /// The ByType forms take the primitive type first and the value second. Sizes are ints and
        /// the style is TPlaneConnectStyle in both forms.
        /// </summary>
        TPlaneConnectStyle GetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType argPrimitiveType);

        void SetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType argPrimitiveType, TPlaneConnectStyle argValue);

        int GetState_ReliefAirGap();

        void SetState_ReliefAirGap(int argValue);

        int GetState_ReliefAirGapByType(TPlaneConnectPrimitiveType argPrimitiveType);

        void SetState_ReliefAirGapByType(TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        int GetState_ReliefConductorWidth();

        void SetState_ReliefConductorWidth(int argValue);

        int GetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType argPrimitiveType);

        void SetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        int GetState_ReliefEntries();

        void SetState_ReliefEntries(int argValue);

        int GetState_ReliefEntriesByType(TPlaneConnectPrimitiveType argPrimitiveType);

        void SetState_ReliefEntriesByType(TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        int GetState_ReliefExpansion();

        void SetState_ReliefExpansion(int argValue);

        int GetState_ReliefExpansionByType(TPlaneConnectPrimitiveType argPrimitiveType);

        void SetState_ReliefExpansionByType(TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        /// <summary>
        /// This flag has only a getter, so it cannot be changed through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SamePadAndViaParams();
    }
}
