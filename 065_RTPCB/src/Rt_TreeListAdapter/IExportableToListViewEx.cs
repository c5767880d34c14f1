/*
 * Extends IExportableToListView with a second ITree method, Export_ToTreeList_UpdateOnly.
 */
using System.Runtime.InteropServices;


namespace Rt_TreeListAdapter;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("556C65DA-8A3A-40A4-955F-428ACD7E7946")]
public interface IExportableToListViewEx : IExportableToListView
{
    /// <summary>
    /// It is repeated from the base so it keeps the first slot after IUnknown, and the new method
    /// follows it.
    /// </summary>
    void Export_ToListView([In][MarshalAs(UnmanagedType.Interface)] ITree argTree);
    
    void Export_ToTreeList_UpdateOnly([In][MarshalAs(UnmanagedType.Interface)] ITree argTree);
}
