/*
 * Exposes a native format support flag through COM, returned as a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7BEE1CC2-D5E0-4817-940D-F52EF1E235E4")]
    public interface INativeSupportFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Eagle();
    }
}
