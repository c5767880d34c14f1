/*
 * Exposes a library category to COM as read-only getters. Ids and source come back as BSTR
 * strings, the ordering as a 32-bit integer, the read-only flag as a one-byte boolean, and the
 * display name and parent as interface pointers. GetState_Parent returns this same interface type,
 * so a caller can walk up from a category one call at a time.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
/// <summary>
/// The GUID is the IID asked for when an object is cast to this interface, and IUnknown layout puts
/// the getters in vtable slots by declaration order, so both must match the native object.
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("73FE2359-FF34-475A-8CDC-9D6D809D8A5B")]
public interface  IXLibCategory : IXLibObject
            {
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Id();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_ParentId();
                
                System.Int32 GetState_DefaultOrdering();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_DisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Source();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsMetadataReadOnly();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibCategory GetState_Parent();
            }
