/*
 * Exposes across COM an object's id, path, parameters, designator and comment, together with two
 * indexed collections: components and module entries.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A316C0CD-7131-4121-94F7-8E0BD808AFF7")]
public interface ISdPlaceableComponent : ISdParametrizedObject, ISdObject
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPath();

    int GetParameterCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdParameter GetParameter(int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetComment();

    /// <summary>
    /// Each collection is read through a count and an int-indexed getter declared right after it.
    /// </summary>
    int GetComponentCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdComponent GetComponent(int argIndex);

    int GetEntryCount();

    /// <summary>
    /// Entries come back as ISdModuleEntry, not as the ISdEntry that connections return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISdModuleEntry GetEntry(int argIndex);
}
