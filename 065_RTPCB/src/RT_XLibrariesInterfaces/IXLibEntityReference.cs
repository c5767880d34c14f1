/*
 * Gives COM access to a reference to a library entity: an id and a name as BSTR strings, plus
 * GetState_Entity, which returns the entity itself as an interface. This is the reverse of
 * IXLibEntity.GetState_Reference.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("E4FE241B-FA54-4295-9CFC-CFA6DDF8DD87")]
    public interface  IXLibEntityReference : IXLibObject
            {
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Id();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Name();
                
                /// <summary>
                /// A null native interface pointer arrives here as a null reference.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibEntity GetState_Entity();
            }
