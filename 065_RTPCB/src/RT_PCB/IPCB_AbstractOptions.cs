using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_SpecctraRouterOptions (IPCB_SpecctraRouterOptions.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_AbstractOptions
    {
        TOptionsObjectId GetState_ObjectID();

        void SetState_ObjectID(TOptionsObjectId argOId);

        void Import_FromParameters(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Import_FromParameters_Version4(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Import_FromParameters_Version3(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        void Export_ToParameters_Version3([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        IntPtr I_ObjectAddress();
    }
}
