/*
 * Describes an enumeration type over COM. Id, enum name, source, actual display name and value
 * type name come back as BSTR strings. Display name and description come back as IXLibLString
 * interfaces, the ordering as a 32-bit integer, and the values through a read-only dictionary
 * interface. IXLibPropertyMetadata.GetState_EnumType hands out this interface for a property bound
 * to an enum type.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    /// <summary>
    /// The GUID is the IID requested when a returned object is cast to this interface, so it has to
    /// equal the one the native object answers to.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("F9D69E15-8C35-485B-A9F4-317F8C0053F5")]
    public interface  IXLibEnumTypeMetadata : IXLibObject
            {
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Id();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_EnumName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Source();
                
                /// <summary>
                /// Marshalled as a one-byte boolean, so the native getter must return a single
                /// byte.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsMetadataReadOnly();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_DisplayName();
                
                /// <summary>
                /// This plain BSTR sits beside the IXLibLString from GetState_DisplayName, and the
                /// two are fetched by separate calls.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_ActualDisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_Description();
                
                System.Int32 GetState_DefaultOrdering();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_ValueTypeName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString GetState_Values();
            }
