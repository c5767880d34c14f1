/*
 * Declares an IUnknown-based COM vertex list whose methods are reached through vtable slots in
 * declaration order, so adding or reordering members changes the binary layout callers depend on.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Vertex list of a schematic data object (polyline, polygon, wire, bus ...).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchDataVertices
    {
        void Clear();

        int Count();

        void SetCount(int argValue);

        rt_basic.TLocation GetLocation(int argIndex);

        void SetLocation(int argIndex, rt_basic.TLocation argLocation);

        void Insert(int argIndex, rt_basic.TLocation argLocation);

        void Remove(int argIndex);

        /// <summary>
        /// argIncludeExLocations crosses as a one-byte I1 boolean, not as the interop default for
        /// bool.
        /// </summary>
        void ImportFromFile([MarshalAs(UnmanagedType.Interface)] ISchDataSerializer argSerializer, [MarshalAs(UnmanagedType.I1)] bool argIncludeExLocations);
        void Add(rt_basic.TLocation location);
        void Assign(ISchDataVertices source);
        void CopyFrom(ISchDataVertices source, int startIndex, int count);
        void ExportToFile(ISchDataSerializer serializer);
    }
}
