using System.Runtime.InteropServices;

namespace RT_EmbeddedMemory
{
    /// <summary>
    /// An OpenBus component, such as the processor the memory manager configures.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenBus_Component
    {
    }
}
