/*
 * Exposes across COM an object's id, path, indexed parameters, designator, net and a pair of
 * entries; strings return as BSTRs and objects as interface pointers.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("14D61EB8-2DD7-4C9C-A58F-7B4886EE9547")]
public interface ISdPhysicalConnection : ISdParametrizedObject, ISdObject
{
    /// <summary>
    /// Calls bind by vtable slot, so this declaration order is the binary contract.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPath();

    int GetParameterCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdParameter GetParameter(int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDesignator();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdNet GetNet();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdEntry GetEntry1();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdEntry GetEntry2();
}
