/*
 * Adapts a PCB library component and the library that holds it to the
 * RT_PCB.IPCB_LibComponent_BatchRelease interface. It stores the two references given to the
 * constructor and returns them unchanged from the two getters.
 */
using System.Runtime.InteropServices;

namespace LibraryMigrator.Engine.ModelManager.Types;

#region Type definitions
internal sealed class PcbLibComponentBatchRelease : RT_PCB.IPCB_LibComponent_BatchRelease
{
    /// <summary>
    /// Both references are fixed at construction and never replaced.
    /// </summary>
    private readonly RT_PCB.IPCB_LibComponent component;
    private readonly RT_PCB.IPCB_Library library;

    public PcbLibComponentBatchRelease(RT_PCB.IPCB_LibComponent component, RT_PCB.IPCB_Library library)
    {
        this.component = component;
        this.library = library;
    }

    /// <summary>
    /// The return value is marshalled as an interface pointer when the getter is called through
    /// interop.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_PCB.IPCB_LibComponent GetState_Component()
    {
        return this.component;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_PCB.IPCB_Library GetState_ComponentLibrary()
    {
        return this.library;
    }
}
#endregion
