/*
 * Exposes, as one-byte booleans through COM, which kinds of managed template are enabled. The
 * member order fixes the vtable layout that native implementations must follow.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A4142032-A066-4BBB-8177-5B2FB0F04CD2")]
    public interface IManagedTemplateFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Project();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Draftsman();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean History();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean BOM();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean LayerStack();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean LocalOnly();
    }
}
