/*
 * Declares a COM notification, derived from INotification, that describes one object for
 * cross-selection. It carries the object's type, designator, source kind, parameter string,
 * library identifier with its kind, design item id, a selection state and a ClearExisting flag,
 * plus an integer code.
 */
using System;
using System.Runtime.InteropServices;

namespace EDP.Common.Notifications
{
    /// <summary>
    /// Callers bind by vtable slot, so the ten methods must keep this order.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("1B58F233-096E-4B2C-9622-EFC4B28A1592")]
    public interface IFastCrossSelectNotification : RT_ClientServerInterface.INotification
    {
        System.Int32 GetCode();
        /// <summary>
        /// Each string getter returns a BSTR that the marshaler turns into a managed string and
        /// frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_ObjectType();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_ObjectDesignator();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_SourceKind();
        /// <summary>
        /// Both booleans are marshaled as one byte each, not as a four-byte BOOL, so the native
        /// side must return a single byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_SelectionState();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_ParameterString();
        /// <summary>
        /// The library identifier kind is the one member returned as an enum value, not as a string
        /// or boolean.
        /// </summary>
        RT_Library.TLibIdentifierKind GetState_LibIdentifierKind();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_LibIdentifier();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_DesignItemId();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_ClearExisting();
    }
}
