/*
 * Exposes across COM an object's id, path, indexed parameters, and its name, pin id and number
 * strings, plus its component, its net and another ISdPin returned by GetMatedPin.
 */
using System.Runtime.InteropServices;


namespace Rt_SystemDesign.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1012EE95-5761-4CB6-877E-7D19C57FE883")]
public interface ISdPin : ISdParametrizedObject, ISdObject
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPath();

    int GetParameterCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdParameter GetParameter(int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPinId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNumber();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdComponent GetComponent();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISdNet GetNet();

    /// <summary>
    /// The result has the declaring interface's own type, so every member above can be called on
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISdPin GetMatedPin();
}
