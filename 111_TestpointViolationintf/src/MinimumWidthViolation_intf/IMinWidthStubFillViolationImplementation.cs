using System.Runtime.InteropServices;

namespace MinimumWidthViolation_intf
{
    /// <summary>
    /// The host's minimum-width violation on a fill stub.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMinWidthStubFillViolationImplementation : IMinWidthStubViolation_BaseImplementation
    {
    }
}
