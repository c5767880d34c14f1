/*
 * Declares a COM-visible, IUnknown-based interface for clearing highlighting and browsing one
 * object or an object list on a document.
 */
using System.Runtime.InteropServices;
using RT_SafeInterfaceList;
using RT_Workspace;

namespace SCHInterfaces;

/// <summary>
/// COM clients find this interface by its fixed Guid, so changing it breaks existing callers.
/// </summary>
[ComVisible(true)]
[Guid("80AB21A5-DB5B-450F-A162-456F8D6D197A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchObjectHighlighter
{
    void ClearHighlighting();
    
    void BrowseObjectOnDocument([MarshalAs(UnmanagedType.Interface), In] IDMObject argDMObject);
    
    void BrowseNetListOnDocument([MarshalAs(UnmanagedType.Interface), In] ISafeInterfaceList argList);
}
