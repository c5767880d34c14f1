/*
 * Exposes three tree-view handles, for differences, physical hierarchy and violations, as get/set
 * pairs of native-sized integers. It also provides a click handler and a lookup that returns an
 * ITree adapter for a raw tree handle.
 */
using System.Runtime.InteropServices;

using Rt_TreeListAdapter;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("FCD0D696-63DA-4EEA-9E34-4D925D24049A")]
  public interface IProjectDelphiHelper
  {
    nint GetTreeView_Differences();

    void SetTreeView_Differences(
      [In] nint argValue);

    nint GetTreeView_PhysicalHierarchy();

    void SetTreeView_PhysicalHierarchy(
      [In] nint argValue);

    nint GetTreeView_Violations();

    void SetTreeView_Violations(
      [In] nint argValue);

    /// <summary>
    /// The sender arrives as a raw pointer-sized handle rather than as an object.
    /// </summary>
    void HandleEvent_TreeClick(
      nint argSender);

    [return: MarshalAs(UnmanagedType.Interface)]
    ITree GetTreeAdapter(
      nint argTree);
  }
}
