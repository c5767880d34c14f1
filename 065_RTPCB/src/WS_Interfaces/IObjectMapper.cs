/*
 * Maps COM objects to integer keys: Add returns the int key that Get and Remove later accept.
 */
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("58097334-AC91-45A7-8778-D3D162F1FD5F")]
  public interface IObjectMapper
  {
    int Add(
      [In, MarshalAs(UnmanagedType.Interface)] object argnObject);

    void Remove(
      int argKey);

    [return: MarshalAs(UnmanagedType.Interface)]
    object Get(
      int argKey);
  }
}
