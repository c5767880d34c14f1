using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    /// <summary>
    /// Editor feature flags. Native callers depend on this method order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BF305D9B-6136-4F42-9A97-E1486AA34021")]
    public interface ILSMEditorFeatures
    {
        /// <summary>
        /// Returns true if is available <code>SimpleAddLayer</code> command in Layer Stack Manager dialog
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SimpleAddLayers();

        /// <summary>
        /// <code>True</code> if is allowed selection of Flex and Neutral layers a more extended layer types inside Layer Stack Manager dialog
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ExtendedLayerTypes();
    }
}
