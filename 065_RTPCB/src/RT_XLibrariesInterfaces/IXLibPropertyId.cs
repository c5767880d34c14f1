/*
 * Identifies a property over COM with three BSTR strings: type id, type extension id and name.
 * IXLibPropertyMetadata.GetState_Id returns this interface.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    /// <summary>
    /// The IID and the order of the three getters must match the native object, or casts fail and
    /// calls reach the wrong slot.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("6988EB59-54A1-46E3-831D-512AAEC9562F")]
    public interface  IXLibPropertyId : IXLibObject
            {
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_TypeId();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_TypeExtensionId();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Name();
            }
