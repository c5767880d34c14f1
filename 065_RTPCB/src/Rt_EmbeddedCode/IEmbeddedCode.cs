using System.Runtime.InteropServices;

namespace Rt_EmbeddedCode
{
    /// <summary>
    /// Embedded software code generated for a configured component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmbeddedCode
    {
    }
}
