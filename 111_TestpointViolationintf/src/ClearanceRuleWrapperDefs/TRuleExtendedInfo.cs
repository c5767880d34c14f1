/*
 * Describes one clearance rule entry: its save index and priority, a tag for which source it comes
 * from, the two matrix item types and a gap-by-layer key.
 */
using RT_PCB;
using System;
using System.Runtime.InteropServices;


namespace ClearanceRuleWrapperDefs
{
    /// <summary>
    /// With Pack = 1 no padding is inserted between fields, so any native counterpart must match
    /// this field order byte for byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TRuleExtendedInfo
    {
        public Int32 IndexForSave;
        public Int32 Priority;
        public TRuleExtendedInfoType InfoType;
        public string DoNotUse_Item1Name;
        public TMatrixItemType Item1Type;
        public string DoNotUse_Item2Name;
        public TMatrixItemType Item2Type;
        public TGapByLayerInfoKey LayerInfo;
        public string DoNotUse_Name;
        public string DoNotUse_Scope1;
        public string DoNotUse_Scope2;
    }

    /// <summary>
    /// The Byte base keeps InfoType one byte wide, and First and Last bound its range from 0 to 3.
    /// </summary>
    public enum TRuleExtendedInfoType : Byte
    {
        eNone = 0x0,
        eMatrix = 0x1,
        eGapByLayer = 0x2,
        ePriority = 0x3,
    }
    public static class TRuleExtendedInfoTypeConsts
    {
        public const TRuleExtendedInfoType First = TRuleExtendedInfoType.eNone;
        public const TRuleExtendedInfoType Last = TRuleExtendedInfoType.ePriority;
    }
}
