/*
 * Carries the metadata of a single enum value over COM. It returns an IXLibEnumValueId identity,
 * and the name, source and actual display name as BSTR strings. It also returns an IXLibValue for
 * the value, IXLibLString display name and description, and a 32-bit default ordering.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    /// <summary>
    /// As an IUnknown-based interface it offers no IDispatch, so callers bind to its methods
    /// through the vtable in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("1FAEDAE1-CC11-4DB7-90FF-EADE154D2F38")]
    public interface  IXLibEnumValueMetadata : IXLibObject
            {
                /// <summary>
                /// The identity is a separate object, so its enum type id and name are read through
                /// IXLibEnumValueId, not from this interface.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibEnumValueId GetState_Id();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Name();
                
                /// <summary>
                /// The value comes back as an IXLibValue interface rather than text, a separate COM
                /// object the runtime wraps on return.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibValue GetState_Value();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Source();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_DisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_ActualDisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_Description();
                
                System.Int32 GetState_DefaultOrdering();
            }
