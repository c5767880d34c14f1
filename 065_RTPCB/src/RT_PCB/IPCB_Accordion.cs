using System;
using System.Runtime.InteropServices;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_Accordion2 (Melnotro.Edp.Interfaces.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Accordion : IPCB_Primitive
    {
        System.Int32 GetState_EstimateLength();

        System.Int32 GetState_ConnecitonLength();

        System.Int32 GetState_MaxAmplitude();

        System.Int32 GetState_AmplitudeIncrement();

        System.Int32 GetState_Gap();

        System.Int32 GetState_GapIncrement();

        RT_PCB.TAccordionStyle GetState_Style();

        void SetState_MaxAmplitude(System.Int32 argValue);

        void SetState_AmplitudeIncrement(System.Int32 argValue);

        void SetState_Gap(System.Int32 argValue);

        void SetState_GapIncrement(System.Int32 argValue);

        void SetState_Style(RT_PCB.TAccordionStyle argValue);

        void UpdateNetByPrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_AccordionMakerSettings GetState_Settings();

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Rebuild();
    }
}
