/*
 * Identifies one enum value over COM with three BSTR strings: enum type id, enum type extension id
 * and name. IXLibEnumValueMetadata.GetState_Id returns this interface.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    /// <summary>
    /// Getter order here is vtable order, so it has to stay exactly as the native side lays it out.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("5CD69495-091A-4555-9ABC-8E8ACF4E650E")]
    public interface  IXLibEnumValueId : IXLibObject
            {
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_EnumTypeId();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_EnumTypeExtensionId();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Name();
            }
