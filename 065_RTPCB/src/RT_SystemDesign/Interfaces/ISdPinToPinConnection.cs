/*
 * Repeats every ISdPhysicalConnection member in the same order and adds none, so both interfaces
 * share one vtable layout.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2271F22C-E1F9-4117-9134-FF55615BDBFB")]
public interface ISdPinToPinConnection : ISdPhysicalConnection, ISdParametrizedObject, ISdObject
{
    /// <summary>
    /// IUnknown-based interop does not carry inherited members into the vtable, so they must be
    /// listed here again.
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
