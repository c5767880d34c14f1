/*
 * Declares the COM contract for a matched net lengths rule. It holds an integer length tolerance,
 * a double delay tolerance, a flag for using delay units, and a target source name. Phase matching
 * has its own flag, length and delay tolerances, and a distance. Two further flags cover nets
 * within a differential pair and pairs checked against each other.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MatchedNetLengthsConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Tolerance();

        void SetState_Tolerance(int argValue);

        double GetState_DelayTolerance();

        void SetState_DelayTolerance(double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_UseDelayUnits();

        void SetState_UseDelayUnits([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        string GetState_TargetSourceName();

        void SetState_TargetSourceName(string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_PhaseMatching();

        /// <summary>
        /// Phase values follow the same split as the main tolerances: integers for lengths and
        /// doubles for delays.
        /// </summary>
        int GetState_PhaseTolerance();

        double GetState_PhaseDelayTolerance();

        int GetState_PhaseDistance();

        void SetState_PhaseMatching([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_PhaseTolerance(int argValue);

        void SetState_PhaseDelayTolerance(double argValue);

        void SetState_PhaseDistance(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Get_CheckNetsInDiffPair();

        void Set_CheckNetsInDiffPair([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        /// <summary>
        /// This flag has a setter but no getter in this interface.
        /// </summary>
        void Set_CheckDiffPairVsDiffPair([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    }
}
