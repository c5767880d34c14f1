using System;
using System.Runtime.InteropServices;
using System.Text;
using RT_CommonInterfaces;
using RT_VaultLink;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_ReuseBlock (IPCB_ReuseBlock.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SmartUnionPlaceHolder : IPCB_RectangularPrimitive
    {
    }
}
