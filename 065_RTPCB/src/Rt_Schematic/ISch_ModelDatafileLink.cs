/*
 * Declares a small COM contract for reading and writing the entity name, file kind and location
 * that tie a model to its data file, plus a read-only library identifier and its kind; strings
 * cross as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Link from a model implementation to the data file that holds the model.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_ModelDatafileLink
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_EntityName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FileKind();

        /// <summary>
        /// Marshaled as a four-byte integer; this value and the library identifier have no setters
        /// here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        RT_Library.TLibIdentifierKind GetState_LibIdentifierKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryIdentifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Location();

        void SetState_EntityName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_FileKind([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_Location([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
