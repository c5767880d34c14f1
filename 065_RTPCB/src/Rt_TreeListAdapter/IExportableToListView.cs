/*
 * Declares a single COM method that takes an ITree as an input interface pointer.
 */
using System.Runtime.InteropServices;


namespace Rt_TreeListAdapter;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1B3C4F01-308E-4DD1-BF90-0B2E45E48BE7")]
public interface IExportableToListView
{
    void Export_ToListView([In][MarshalAs(UnmanagedType.Interface)] ITree argTree);
}
