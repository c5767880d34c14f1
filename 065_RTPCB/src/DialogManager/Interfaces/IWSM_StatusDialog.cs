/*
 * Defines a COM status dialog that shows and updates a caption together with a TCommonAVI
 * animation mode, and that can also display the current file name.
 */
using System.Runtime.InteropServices;

namespace DialogManager.Interfaces
{
  [Guid("5B0FC454-5A94-4800-A72A-FF99EB512829")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IWSM_StatusDialog
  {
    void Display(TCommonAVI argnimationMode, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
    void UpdateCaption(TCommonAVI argnimationMode, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);
    void Kill();
    void Show();
    void Hide();
    void SetCurrentFile([In, MarshalAs(UnmanagedType.BStr)] string argS);
  }
}
