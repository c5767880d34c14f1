using System.Runtime.InteropServices;

namespace Rt_DesignReuse.Interfaces
{
  /// <summary>
  /// The design reuse server module as other modules find it by name ("DesignReuse"): it hands out
  /// its design reuse service.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDesignReuseServerModule
  {
    [return: MarshalAs(UnmanagedType.Interface)]
    IDesignReuseService GetDesignReuseService();
  }
}
