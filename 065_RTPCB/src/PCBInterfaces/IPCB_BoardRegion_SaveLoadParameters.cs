/*
 * Declares a COM interface with two argument-less calls on a board region, UpdateLayerStackByID
 * and SetDefaultKind, neither of which returns a value.
 */
using System.Runtime.InteropServices;
using Basic;
using PCBInterfaces;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("65DA2F7A-467B-4605-B98C-63D3EBEE23C3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardRegion_SaveLoadParameters
    {
        new void UpdateLayerStackByID();

        new void SetDefaultKind();
    }
}
