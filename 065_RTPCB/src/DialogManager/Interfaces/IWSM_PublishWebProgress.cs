/*
 * Defines a COM progress window: SetProgressBounds sets the range, UpdateProgressBar reports
 * positions within it, and CancelPressed says whether cancel was pressed.
 */
using System.Runtime.InteropServices;

namespace DialogManager.Interfaces
{
  [Guid("5E5ADC39-5EBD-4AE7-A189-A4C38DCFF288")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IWSM_PublishWebProgress
  {
    [return: MarshalAs(UnmanagedType.I1)]
    bool CancelPressed();
    void SetProgressBounds(int argmin, int argmax);
    void UpdateProgressBar(int argprogress);
    void Show();
  }
}
