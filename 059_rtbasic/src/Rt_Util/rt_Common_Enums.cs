/*
 * Defines shared value types for native interop: enums, small sequential structs for a date, a
 * time and a 2D scale, a stdcall callback type, and structs for task dialog buttons and
 * documentation. Most enums come with a Consts class whose First and Last name bound members for
 * loops and range checks. Enum values follow the default int numbering from 0, so adding a member
 * in the middle shifts every later value, including any number stored or used on the native side.
 */
using rt_impl;
using rt_basic;
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;

namespace Rt_Util
{
    /// <summary>
    /// Values run 0 through 5, so a loop from First to Last visits all six members.
    /// </summary>
    public enum TTimeUnits { eFs, ePs, eNs, eUs, eMs, eS }
    public static class TTimeUnitsConsts
    {
        public const TTimeUnits First = TTimeUnits.eFs;
        public const TTimeUnits Last = TTimeUnits.eS;
    }

    /// <summary>
    /// Values run 0 through 5, from cUnitMil to cUnitM. The order, not the names, decides the
    /// number each unit passes as.
    /// </summary>
    public enum TMeasureUnit { cUnitMil, cUnitMM, cUnitIN, cUnitCM, cUnitDXP, cUnitM }
    public static class TMeasureUnitConsts
    {
        public const TMeasureUnit First = TMeasureUnit.cUnitMil;
        public const TMeasureUnit Last = TMeasureUnit.cUnitM;
    }

    /// <summary>
    /// Three UInt16 fields make a 6-byte struct. Pack = 8 adds no padding because each field aligns
    /// on 2 bytes. TTime below is 8 bytes for the same reason.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public struct TDate { public UInt16 Year; public UInt16 Month; public UInt16 Day; }

    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public struct TTime { public UInt16 Hours; public UInt16 Minutes; public UInt16 Seconds; public UInt16 MilliSeconds; }

    /// <summary>
    /// Two doubles back to back, 16 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public struct TScale2D { public double X; public double Y; }

    /// <summary>
    /// Marshalled as a stdcall function pointer. A delegate handed to native code must stay
    /// referenced for as long as native code can call it, or the garbage collector may free it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TNoParamsCallBackProc();

    public enum TTimeZoneConversion { eTZC_UTC, eTZC_LOCAL }
    public static class TTimeZoneConversionConsts
    {
        public const TTimeZoneConversion First = TTimeZoneConversion.eTZC_UTC;
        public const TTimeZoneConversion Last = TTimeZoneConversion.eTZC_LOCAL;
    }

    /// <summary>
    /// eBusKindUndefined is value 0, so a zeroed or default TBusKind reads as undefined.
    /// </summary>
    public enum TBusKind { eBusKindUndefined, eBusKindLowValueFirst, eBusKindHighValueFirst, eBusKindGeneric }
    public static class TBusKindConsts
    {
        public const TBusKind First = TBusKind.eBusKindUndefined;
        public const TBusKind Last = TBusKind.eBusKindGeneric;
    }

    public enum TFileTimeType { eFTT_Created, eFTT_Modified, eFTT_Accessed }
    public static class TFileTimeTypeConsts
    {
        public const TFileTimeType First = TFileTimeType.eFTT_Created;
        public const TFileTimeType Last = TFileTimeType.eFTT_Accessed;
    }

    public enum TMatchFileNameKind { eMatchByPath, eMatchByFileName }
    public static class TMatchFileNameKindConsts
    {
        public const TMatchFileNameKind First = TMatchFileNameKind.eMatchByPath;
        public const TMatchFileNameKind Last = TMatchFileNameKind.eMatchByFileName;
    }

    public enum TPaintColorMode { ePaintColorMode_FullColor, ePaintColorMode_GrayScale, ePaintColorMode_Monochrome, ePaintColorMode_MonochromeBackground,
        // Part 146's on-screen mono modes with no declared one of the same meaning: mono with gray images, and pure mono (no icons).
        ePaintColorMode_MonoWithGray, ePaintColorMode_MonoWithoutGray }
    public static class TPaintColorModeConsts
    {
        public const TPaintColorMode First = TPaintColorMode.ePaintColorMode_FullColor;
        public const TPaintColorMode Last = TPaintColorMode.ePaintColorMode_MonoWithoutGray;
    }

    public enum TPaintScaleMode { psmScreen, psmDefault, psmPrint, ePaintScaleMode_AutoScale }
    public static class TPaintScaleModeConsts
    {
        public const TPaintScaleMode First = TPaintScaleMode.psmScreen;
        public const TPaintScaleMode Last = TPaintScaleMode.psmPrint;
    }

    /// <summary>
    /// With two members, First is 0 and Last is 1.
    /// </summary>
    public enum TItemPosition { ipFirst, ipLast }
    public static class TItemPositionConsts
    {
        public const TItemPosition First = TItemPosition.ipFirst;
        public const TItemPosition Last = TItemPosition.ipLast;
    }

    public enum TExtensionState { xsNotInstalled, xsValid, xsInactive, xsOutOfDate }
    public static class TExtensionStateConsts
    {
        public const TExtensionState First = TExtensionState.xsNotInstalled;
        public const TExtensionState Last = TExtensionState.xsOutOfDate;
    }

    public enum TStringToArrayOption { staoTrimValues, staoExcludeEmpty }
    public static class TStringToArrayOptionConsts
    {
        public const TStringToArrayOption First = TStringToArrayOption.staoTrimValues;
        public const TStringToArrayOption Last = TStringToArrayOption.staoExcludeEmpty;
    }

    /// <summary>
    /// With CharSet.Ansi and no MarshalAs, each string field crosses as a pointer to a
    /// null-terminated ANSI string, followed by a 4-byte Int32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public struct TTaskDialogButtonInfo
    {
        public string DoNotUse_Caption;
        public string DoNotUse_CommandLinkHint;
        public Int32 ModalResult;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
    public struct TTaskDialogDocumentationInfo
    {
        public string DoNotUse_Caption;
        public string DoNotUse_Link;
    }
}
