/*
 * Presents a read-only COM list through GetCount, a 32-bit count, and GetItem, which returns an
 * item typed only as IXLibObject.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("C55734D2-8D6B-4CBB-9A81-D2A42E890C00")]
    public interface  IXLibReadOnlyList : IXLibObject
            {
                System.Int32 GetCount();
                
                /// <summary>
                /// Callers cast the result to the interface they need, and that cast queries the
                /// native object for it.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibObject GetItem([System.Runtime.InteropServices.In] System.Int32 argIndex);
            }
