using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    /// <summary>
    /// Testpoint feature flags. Method order is part of the binary contract.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A2E74F14-763D-433D-B2CD-30270FC9E980")]
    public interface IPCBTestpointFeatures
    {
        /// <summary>
        /// Returns <code>True</code> if Testpoint Assembly is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Assembly();

        /// <summary>
        /// Returns <code>True</code> if Testpoint Fabrication is available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Fabrication();
    }
}
