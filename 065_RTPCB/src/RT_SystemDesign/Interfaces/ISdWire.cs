/*
 * Repeats the ISdPinToPinConnection members in the same order with no additions, so a wire is used
 * through exactly the same calls as any pin-to-pin connection.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7AB7C70F-B2DB-4FEB-A2FD-2466EF016C17")]
public interface ISdWire : ISdPinToPinConnection, ISdPhysicalConnection, ISdParametrizedObject, ISdObject
{
    /// <summary>
    /// Keep this list aligned with the base interfaces, because any change there must be mirrored
    /// here slot for slot.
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
