using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A database library: its tables, their fields, and the components (rows) by design item id.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDatabaseLibDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        int GetTableCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTableNameAt(int argTableIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TableEnabled(int argTableIndex);
        int GetTableIndex([MarshalAs(UnmanagedType.BStr)] string argTableName);
        int GetFieldCount(int argTableIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFieldNameAt(int argTableIndex, int argFieldIndex);
        /// <summary>
        /// Adds the design item id of every row of the table to argKeys.
        /// </summary>
        void GetAllComponentKeys(int argTableIndex, [MarshalAs(UnmanagedType.Interface)] IStrings argKeys);
        /// <summary>
        /// The row's parameters as "ParameterName=...|ParameterValue=...|ParameterName=...|...".
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParametersForComponent(int argTableIndex, [MarshalAs(UnmanagedType.BStr)] string argDesignItemId);
        int GetKeyFieldCount(int argTableIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetKeyField([MarshalAs(UnmanagedType.I1)] bool argDatabaseField, int argTableIndex, int argKeyIndex);
    }
}
