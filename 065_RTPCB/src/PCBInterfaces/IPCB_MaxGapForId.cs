/*
 * Declares a one-method COM interface that returns an integer maximum gap for an object id.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("64CA1CD8-35C6-4F31-AC85-9C73806A24F5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxGapForId
    {
        int MaxGapForId(TObjectId argObjId);
    }
}
