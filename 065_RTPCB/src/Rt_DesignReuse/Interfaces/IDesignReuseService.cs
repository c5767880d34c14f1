/*
 * Declares a COM-visible, IUnknown-based contract for a design reuse service: initializing it,
 * creating a snippet, getting reuse items as an ISafeInterfaceList and registering an
 * IDesignReuseListener.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_PCB;
using RT_SafeInterfaceList;
using Basic;
namespace Rt_DesignReuse.Interfaces
{
  [ComVisible(true)]
  [Guid("D1DDD342-F161-408B-B4D6-966F4EEB073D")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDesignReuseService
  {
    void Initialize();
    void CreateSnippet();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISafeInterfaceList GetReuseItems();
    void RegisterListener( [ In, MarshalAs( UnmanagedType.Interface ) ] IDesignReuseListener argListener );
  }
}
