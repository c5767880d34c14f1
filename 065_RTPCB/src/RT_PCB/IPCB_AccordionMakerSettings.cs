/*
 * Exposes, read-only, the settings of an accordion tuning. These are its mode, style and
 * target-length mode, integer sizes for target, tolerance, amplitude, gap and sawtooth geometry,
 * and a ratio and an angle as doubles. Flags come back as one-byte booleans, and the
 * matched-length rule and tuned primitive come back as interface pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_AccordionMakerSettings
    {
        RT_PCB.TAccordionMode GetState_AccordionMode2();

        RT_PCB.TAccordionStyle GetState_Style();

        RT_PCB.TTargetLengthMode GetState_TargetLengthMode();

        int GetState_TargetLength();

        int GetState_Tolerance();

        int GetState_Amplitude();

        int GetState_MinAmplitude();

        int GetState_AmplitudeIncrement();

        int GetState_Gap();

        int GetState_GapIncrement();

        double GetState_MitterRadiusRatio();

        /// <summary>
        /// Boolean here is System.Boolean. Without I1, a COM interface would marshal it as a
        /// two-byte VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_ClipToTargetLength();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_UseTargetSource();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_SingleSide();

        double GetState_SawtoothAngle();

        int GetState_SawtoothWidth();

        int GetState_SawtoothMinHeight();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_SawtoothMinJoint();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_SawtoothFixedSize();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_MatchedNetLengthsConstraint GetState_MatchedLengthRule();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_TunedObject();
    }
}
