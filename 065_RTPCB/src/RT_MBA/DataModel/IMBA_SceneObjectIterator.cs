/*
 * Walks the scene objects that GetCollection returns. Callers can loop on Next, which hands each
 * item back through its out parameter, or pair MoveNext with GetCurrent, or take everything at
 * once through ToArrayList.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// Iterator for the sub children (scene objects) in the scene graph/part
/// </summary>
[Guid("6A4D7644-8CA0-49EF-BA37-DF30646EA987")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_SceneObjectIterator {
    void Reset();

    /// <summary>
    /// The bool result is marshalled as a one-byte value (I1), not as a four-byte Win32 BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Next([MarshalAs(UnmanagedType.Interface), Out] out IMBA_SceneObjectDataModel argItem);

    [return: MarshalAs(UnmanagedType.I1)]
    bool MoveNext();

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_SceneObjectDataModel GetCurrent();

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ArrayList ToArrayList();
}
