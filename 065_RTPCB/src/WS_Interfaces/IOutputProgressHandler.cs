/*
 * A single-method callback contract: Invoke receives an IWSM_Outputer as an interface pointer.
 */
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("317AB5EE-3423-4EEB-BA86-5FD89BDEC5D3")]
  public interface IOutputProgressHandler
  {
    void Invoke(
      [In, MarshalAs(UnmanagedType.Interface)] IWSM_Outputer argOutputer);
  }
}
