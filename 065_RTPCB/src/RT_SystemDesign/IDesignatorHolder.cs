/*
 * Exposes a single designator getter that other interfaces inherit.
 */
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("85AE99FD-04FF-4DBE-9D25-567D9AD24FDF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDesignatorHolder
    {
        ILinkedPropertySource GetDesignator();
    }
}
