/*
 * Declares COM calls that return the current design variant, or the variant that matches a given
 * variant ID string.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DesignVariants
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DesignVariant GetCurrent();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DesignVariant GetDesignVariantByID(string argVariantID);
    }
}
