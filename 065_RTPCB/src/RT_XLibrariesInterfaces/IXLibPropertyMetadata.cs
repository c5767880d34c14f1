/*
 * Describes one property of a library type over COM, read through getters only. Name, type name,
 * enum type GUID, regex, unit and group fields come back as BSTR strings, flags as one-byte
 * booleans and the ordering as a 32-bit integer. The identity, display texts, enum type and bound
 * values come back as interface pointers. The enum type is reachable both as a GUID string and as
 * an IXLibEnumTypeMetadata object.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_XLibrariesInterfaces;
    /// <summary>
    /// Being IUnknown-based, each getter sits in the vtable slot its position gives it, so adding,
    /// removing or moving one moves the slots of all those after it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("D8828909-9AA5-4300-B673-BC04B0AF3C0D")]
    public interface  IXLibPropertyMetadata : IXLibObject
            {
                /// <summary>
                /// The identity comes back as an IXLibPropertyId interface rather than a string, so
                /// its type id, extension id and name need one more call each.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibPropertyId GetState_Id();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_PropertyName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Source();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsMetadataReadOnly();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_DisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_ActualDisplayName();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibLString GetState_Description();
                
                System.Int32 GetState_DefaultOrdering();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_PropertyTypeName();
                
                /// <summary>
                /// The enum type is offered twice: as this GUID string and, through
                /// GetState_EnumType below, as the metadata object itself.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_EnumTypeGuid();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibEnumTypeMetadata GetState_EnumType();
                
                /// <summary>
                /// Every boolean getter in this interface is marshalled as I1, so the native side
                /// returns one byte, where any nonzero value reads as true.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsCollection();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsSet();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsOptional();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_IsReadOnly();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_AllowFreeText();
                
                /// <summary>
                /// The pattern arrives as a plain BSTR, and GetState_RegexCI next to it is a
                /// separate one-byte flag.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Regex();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_RegexCI();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_ExtensibleTypeGuid();
                
                /// <summary>
                /// Dimension, unit system and unit id are three separate BSTR strings, with no
                /// combined unit object on this interface.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Dimension();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_UnitSystem();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_UnitId();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
                System.Boolean GetState_DisableAutoUnit();
                
                /// <summary>
                /// Min, max and default values each arrive as an IXLibValue interface, not as text,
                /// so each is a separate COM object the runtime wraps on return.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibValue GetState_MinValue();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibValue GetState_MaxValue();
                
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                RT_XLibrariesInterfaces.IXLibValue GetState_DefaultValue();
                
                /// <summary>
                /// The group is a plain BSTR like the other text fields, not an IXLibLString.
                /// </summary>
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                System.String GetState_Group();
            }
