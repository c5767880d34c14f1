/*
 * Exposes BOM-related feature flags through a COM interface derived from IUnknown. Each flag is
 * returned as a one-byte boolean, and the declaration order fixes the vtable slots that native
 * callers use.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3C04DA4C-1E43-4FD6-9D05-735F11007516")]
    public interface IBOMFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PreferGenericXLSFormat();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CoDesign();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ActiveBOMDesignPreview();
    }
}
