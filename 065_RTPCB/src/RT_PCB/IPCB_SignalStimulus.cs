using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_SignalStimulus: the settings of its kind (signal stimulus) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SignalStimulus : IPCB_Rule, IPCB_Primitive
    {
        TStimulusType GetState_Kind();

        void SetState_Kind(TStimulusType argValue);

        TSignalLevel GetState_Level();

        void SetState_Level(TSignalLevel argValue);

        double GetState_PeriodTime();

        void SetState_PeriodTime(double argValue);

        double GetState_StartTime();

        void SetState_StartTime(double argValue);

        double GetState_StopTime();

        void SetState_StopTime(double argValue);
    }
}
