/*
 * Exposes a library entity to COM through getters only. Id, type id, source, display name and
 * category id come back as BSTR strings, the revision as a 32-bit integer, and the read-only
 * status as a one-byte boolean. The reference, type metadata and properties come back as interface
 * pointers. GetState_Reference leads to an IXLibEntityReference, whose GetState_Entity leads back
 * to an entity.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    /// <summary>
    /// Method order in this IUnknown-based interface is vtable order, so inserting or moving a
    /// getter shifts every later slot the native object serves.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("9D45419E-1C75-479E-9344-C98C8AE59317")]
    public interface  IXLibEntity : IXLibObject
            {
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Id();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_TypeId();
                
                System.Int32 GetState_RevisionId();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Source();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibEntityReference GetState_Reference();
                
                /// <summary>
                /// The IXLibTypeMetadata returned here carries the type's own property definitions,
                /// base type and IsOfType check.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibTypeMetadata GetState_TypeMetadata();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_DisplayName();
                
                /// <summary>
                /// Marshalled as I1, a single byte, not as the four-byte BOOL the runtime assumes
                /// by default for a bool return.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsReadOnly();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString GetState_Properties();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_CategoryId();
            }
