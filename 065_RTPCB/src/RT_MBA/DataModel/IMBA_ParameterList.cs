using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// The parameters of a data model object; GetCount bounds the indices accepted by GetByIndex.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ParameterList {
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_Parameter GetByIndex([In] int argIndex);
}
