/*
 * Pairs a component type GUID with a component template revision GUID, both held as strings. This
 * interface lists no base interface and no pointer accessor, so GetComponentTypeGUID sits in slot
 * 3, directly after IUnknown.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("0D5A752C-9AB2-4FF0-847A-D50CB65F8DDD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTypeComponentTemplatePair
    {
        [return: MarshalAs(UnmanagedType.BStr)] string GetComponentTypeGUID();
        /// <summary>
        /// [In] means the string is marshaled only toward the callee. That matches the default
        /// direction for a by-value string.
        /// </summary>
        void SetComponentTypeGUID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetComponentTemplateRevisionGUID();
        void SetComponentTemplateRevisionGUID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
