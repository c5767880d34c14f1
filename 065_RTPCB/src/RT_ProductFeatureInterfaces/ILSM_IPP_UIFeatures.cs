using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    /// <summary>
    /// Feature flags for this dialog, each returned as a one-byte bool.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AD023BA7-3C31-43FF-8DC4-2AF5068F3025")]
    public interface ILSM_IPP_UIFeatures
    {
        /// <summary>
        /// Returns true if is available <code>BoardProps</code> command in Edit Stackup dialog
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean BoardProps();
        
        /// <summary>
        /// Declared after BoardProps, so it occupies the next vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Roughness();
    }
}
