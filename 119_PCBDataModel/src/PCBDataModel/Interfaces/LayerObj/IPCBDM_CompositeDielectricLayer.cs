/*
 * Declares a COM-visible, IUnknown-based interface that extends IPCBDM_Object and redeclares only
 * UID, which returns a pointer-sized IntPtr.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

using RT_PCB;
using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.LayerObj
{
    [Guid("D72DA9A5-0A36-4F16-A4BF-3088F61650FC")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_CompositeDielectricLayer : IPCBDM_Object
    {
        //IPCBDM_Object
        new IntPtr UID();
    }
}
