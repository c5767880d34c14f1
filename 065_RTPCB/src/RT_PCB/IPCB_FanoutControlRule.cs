using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_FanoutControlRule: the settings of its kind (fanout control) that
    /// the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_FanoutControlRule : IPCB_Rule, IPCB_Primitive
    {
        TBGAFanoutDirection GetState_BGAFanoutDirection();

        void SetState_BGAFanoutDirection(TBGAFanoutDirection argValue);

        TBGAFanoutViaMode GetState_BGAFanoutViaMode();

        void SetState_BGAFanoutViaMode(TBGAFanoutViaMode argValue);

        TFanoutDirection GetState_FanoutDirection();

        void SetState_FanoutDirection(TFanoutDirection argValue);

        TFanoutStyle GetState_FanoutStyle();

        void SetState_FanoutStyle(TFanoutStyle argValue);
    }
}
