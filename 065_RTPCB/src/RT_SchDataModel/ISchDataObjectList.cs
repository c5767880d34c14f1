/*
 * Declares the COM contract of an indexed list of ISchDataObject pointers, with add, insert,
 * update and delete by index, lookup of an object's index, and clear. Count is a method, not a
 * property.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Ordered list of schematic data objects.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchDataObjectList
    {
        void Add([MarshalAs(UnmanagedType.Interface)] ISchDataObject argObject);

        void Clear();

        int Count();

        void Delete(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataObject Get(int argIndex);

        int IndexOf([MarshalAs(UnmanagedType.Interface)] ISchDataObject argObject);

        void Insert(int argIndex, [MarshalAs(UnmanagedType.Interface)] ISchDataObject argObject);

        void Update(int argIndex, [MarshalAs(UnmanagedType.Interface)] ISchDataObject argObject);
    }
}
