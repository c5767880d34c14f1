using System.Runtime.InteropServices;

namespace Melnotro.HealthChecker
{
    /// <summary>
    /// The mark of a host object that any thread may call (a board's primitives, its layer stack
    /// ...): what the health checks are run on.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgileObject
    {
    }
}
