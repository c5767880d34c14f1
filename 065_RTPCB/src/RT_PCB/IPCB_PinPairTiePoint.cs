using System;
using System.Runtime.InteropServices;

using Melnotro.Basic;

namespace RT_PCB
{
    /// <summary>
    /// The slot order follows the declaration order below.
    /// </summary>
    [ComVisible(true), Guid("7BC113C7-1D9D-4AB7-ACF3-3A0B775DE9FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PinPairTiePoint
    {
        /// <summary>
        /// The returned pad is a COM interface reference; a null native pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Pad2 GetState_TiePointPad();
        /// <summary>
        /// The language bridge cannot physically adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void DoNotUse_GetState_PinPairs_1();
    }
}
