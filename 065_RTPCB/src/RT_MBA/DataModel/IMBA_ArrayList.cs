using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// A read-only list of data model objects; GetCount bounds the indices accepted by GetItems.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ArrayList {
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_CoreObjectDataModel GetItems([In] int argIndex);
}
