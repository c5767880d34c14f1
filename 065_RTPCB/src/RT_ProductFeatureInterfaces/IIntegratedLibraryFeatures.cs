/*
 * Exposes a single integrated library feature flag through COM, returned as a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D90E9850-27FC-4084-8E9B-048D85D08859")]
    public interface IIntegratedLibraryFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CommunityLibraries();

    }
}
