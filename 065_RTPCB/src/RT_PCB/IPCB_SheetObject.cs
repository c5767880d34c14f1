using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Host interface IPCB_SheetObject: an object placed on a board sheet (a view port ...), with its
    /// location and the unit it is shown in.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SheetObject : IPCB_Primitive
    {
        TCoordPoint Location();
        TUnit DisplayUnit();
    }
}
