/*
 * Describes a library type over COM through getters plus one query, IsOfType. Ids, names, source,
 * display-name format fields and category id come back as BSTR strings, flags as one-byte booleans
 * and the ordering as a 32-bit integer. The base type, inherited types, display texts and
 * properties come back as interface pointers. GetState_BaseType returns this same interface, so a
 * caller can climb the hierarchy one level per call. IXLibEntity.GetState_TypeMetadata is how an
 * entity leads here.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    /// <summary>
    /// The GUID is the IID the runtime passes to QueryInterface when a returned object is cast to
    /// this type, so it must equal the native one.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("9CECDEF7-931E-4ABE-902C-2B2317666BF2")]
    public interface  IXLibTypeMetadata : IXLibObject
            {
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Id();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_TypeName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Source();
                
                /// <summary>
                /// The base type appears both as this id string and, through the next getter, as
                /// the metadata object itself.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_BaseTypeId();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibTypeMetadata GetState_BaseType();
                
                /// <summary>
                /// Inherited types come back as one dictionary interface, separate from the single
                /// base type above.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString GetState_InheritedTypes();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsAbstract();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsMetadataReadOnly();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_DisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_ActualDisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_Description();
                
                System.Int32 GetState_DefaultOrdering();
                
                /// <summary>
                /// Display name property list and display name format are each one BSTR string, and
                /// nothing on this interface combines them.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_DisplayNamePropertyList();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_DisplayNameFormat();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString GetState_Properties();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_CategoryId();
                
                /// <summary>
                /// This is the only member that takes an argument: argTypeId is marshalled in as a
                /// BSTR, and the answer comes back as a one-byte boolean.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean IsOfType([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                                        System.String argTypeId);
            }
