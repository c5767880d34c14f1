/*
 * Exposes harness design feature flags through COM. Each member returns a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A5BAB07F-99DE-4140-A0C5-D844AE683EE7")]
    public interface IHarnessDesignFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ProjectReleaser();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Embed3DModel();
    }
}
