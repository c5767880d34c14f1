using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// One name/value parameter of a data model object.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_Parameter {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetValue();
}
