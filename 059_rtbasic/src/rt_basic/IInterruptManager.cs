using System;
using System.Runtime.InteropServices;

namespace rt_basic
{
    /// <summary>
    /// The interrupts of an embedded memory (RT_EmbeddedMemory.IEmbeddedMemory.GetInterrupts); no
    /// caller names a member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInterruptManager
    {
    }
}
