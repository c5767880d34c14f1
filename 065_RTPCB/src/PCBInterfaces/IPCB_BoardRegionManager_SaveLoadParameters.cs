/*
 * Declares a one-method COM interface that asks a board region manager to rebuild, passing a
 * TBoardRegionsRebuildOption.
 */
using System.Runtime.InteropServices;
using PCBInterfaces;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("272C00DF-9ACA-4F86-9AD9-FB65C249BE90")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardRegionManager_SaveLoadParameters
    {
        new void Rebuild(RT_PCB.TBoardRegionsRebuildOption argOption);
    }
}
