/*
 * Exposes UI feature flags reached through IEDAFeatures.IPP_UIFeatures. Each member returns a
 * one-byte boolean over COM, in a fixed vtable order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2331BFF8-F61A-41CD-8C17-D8C458FA992E")]
    public interface IEDA_IPP_UIFeatures
    {
        [return:MarshalAs(UnmanagedType.I1)]
        Boolean PrimitiveSelectionFilter();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PostSelectionFilter();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PartChoices();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ManagedProperties();
    }
}
