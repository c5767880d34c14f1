using System.Runtime.InteropServices;

namespace Rt_DesignReuse.Interfaces
{
  /// <summary>
  /// Told when reuse items change. Local items are named by folder path; server items come as
  /// one string of item GUIDs joined with '|' (empty when the whole list may have changed).
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDesignReuseListener
  {
    void OnNotifyLocalItemChanged( [ In, MarshalAs( UnmanagedType.BStr ) ] string argItemPath );
    void OnNotifyLocalItemDeleted( [ In, MarshalAs( UnmanagedType.BStr ) ] string argItemPath );
    void OnNotifyServerItemsChanged( [ In, MarshalAs( UnmanagedType.BStr ) ] string argItemGuids );
    void OnNotifyServerItemsDeleted( [ In, MarshalAs( UnmanagedType.BStr ) ] string argItemGuids );
  }
}
