/*
 * COM-visible interface based only on IUnknown, for reading a counted, indexed list of parameter
 * unique ids and for adding or removing ids, with each id passed as a BSTR.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager;

[ComVisible(true)]
[Guid("DAB3EDBA-F880-4C0E-9D24-45558A7476CF")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchConstraintDirectiveObserver
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDirectiveParamUniqueId(int argIndex);
    int GetDirectiveParamsUniqueIdsCount();
    void AddDirectiveParamUniqueId([MarshalAs(UnmanagedType.BStr)] string argDirectiveUniqueId);
    void RemoveDirectiveParamUniqueId([MarshalAs(UnmanagedType.BStr)] string argDirectiveUniqueId);
}
