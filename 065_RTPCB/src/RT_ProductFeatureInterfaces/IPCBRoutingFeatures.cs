/*
 * Exposes PCB routing feature flags through COM. IPCBFeatures.GetRoutingFeatures returns this
 * interface, and each member returns a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CBCB30EB-57E8-499E-8C40-767760B67AC4")]
    public interface IPCBRoutingFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GlossEffort();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean AdvancedProps();
    }
}
