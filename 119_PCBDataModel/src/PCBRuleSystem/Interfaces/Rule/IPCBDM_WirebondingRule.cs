/*
 * Declares a COM-visible, IUnknown-based set of wire-bonding rule limits as getter/setter pairs.
 * These cover minimum and maximum wire length, several clearances and an alignment flag.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBRuleSystem.Interfaces.Rule
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9B8884F3-AACD-4B9F-A190-B4CD5DC56CF6")]
    public interface IPCBDM_WirebondingRule
    {
        int GetMinWirebondLength();
        void SetMinWirebondLength(int argValue);

        int GetMaxWirebondLength();
        void SetMaxWirebondLength(int argValue);

        int GetWireToWireClearance();
        void SetWireToWireClearance(int argValue);

        int GetBondFingerSpaceClearance();
        void SetBondFingerSpaceClearance(int argValue);

        int GetBondFingerMarginClearance();
        void SetBondFingerMarginClearance(int argValue);

        /// <summary>
        /// Angle clearance is the only double. The lengths and the other clearances are plain ints,
        /// with no unit fixed by this declaration.
        /// </summary>
        double GetWirebondAngleClearance();
        void SetWirebondAngleClearance(double argValue);

        int GetDieToBondFingerClearance();
        void SetDieToBondFingerClearance(int argValue);

        /// <summary>
        /// The alignment flag crosses as a one-byte I1 bool in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetBondFingerToWireAlignment();
        void SetBondFingerToWireAlignment([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
