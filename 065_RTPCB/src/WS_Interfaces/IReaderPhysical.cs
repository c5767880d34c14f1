/*
 * A single-method contract: Run receives a list adapter of external objects, the only input the
 * interface passes in.
 */
using System.Runtime.InteropServices;

using RT_InterfaceListAdapter;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("79CAF6BF-6EA7-440D-A2F2-A5B343C4DD5D")]
  public interface IReaderPhysical
  {
    void Run(
      [In, MarshalAs(UnmanagedType.Interface)] IInterfaceListAdapter argExternalObjects);
  }
}
