/*
 * Exposes across COM an object's id, path, parameters, designator and title, along with indexed
 * components and module entries.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("312D6977-9F8C-4CAC-8B3F-279D8ECE2775")]
public interface ISdVirtualModule : ISdParametrizedObject, ISdObject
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

    /// <summary>
    /// This title getter sits where ISdPlaceableComponent has its comment getter; otherwise the
    /// slot layout is identical to that interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTitle();

    int GetComponentCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdComponent GetComponent(int argIndex);

    int GetEntryCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdModuleEntry GetEntry(int argIndex);
}
