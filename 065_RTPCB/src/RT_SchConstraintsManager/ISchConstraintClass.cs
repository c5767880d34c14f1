/*
 * Manages a schematic constraint class. It reports whether the class is predefined, lists its
 * members by count and index, adds and removes members, and renames the class, with every result
 * returned as a one-byte bool. Because the class is itself an ISchConstraintObject, it can be
 * passed wherever a member is expected.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A class of the schematic's constraint objects (nets, pairs, x-nets, x-signals).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintClass : ISchConstraintObject
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPredefined();
        int GetConstraintObjectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintObject GetConstraintObject(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddConstraintObject([MarshalAs(UnmanagedType.Interface)] ISchConstraintObject argConstraintObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintObject([MarshalAs(UnmanagedType.Interface)] ISchConstraintObject argConstraintObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetName([MarshalAs(UnmanagedType.BStr)] string argNewName);
    }
}
