/*
 * Field type codes numbered by declaration order: ftUnknown is 0 and ftOraInterval is 41. The
 * eight EDM types follow as 42 to 49, so First and Last bound 0 to 49. Inserting a member before
 * the end renumbers every later code, and appending one needs Last moved.
 */
namespace rt_basic
{
    public enum TFieldType : byte
    {
        ftUnknown,
        ftString,
        ftSmallint,
        ftInteger,
        ftWord,
        ftBoolean,
        ftFloat,
        ftCurrency,
        ftBCD,
        ftDate,
        ftTime,
        ftDateTime,
        ftBytes,
        ftVarBytes,
        ftAutoInc,
        ftBlob,
        ftMemo,
        ftGraphic,
        ftFmtMemo,
        ftParadoxOle,
        ftDBaseOle,
        ftTypedBinary,
        ftCursor,
        ftFixedChar,
        ftWideString,
        ftLargeint,
        ftADT,
        ftArray,
        ftReference,
        ftDataSet,
        ftOraBlob,
        ftOraClob,
        ftVariant,
        ftInterface,
        ftIDispatch,
        ftGuid,
        ftTimeStamp,
        ftFMTBcd,
        ftFixedWideChar,
        ftWideMemo,
        ftOraTimeStamp,
        ftOraInterval,
        // The vault's (EDM) field types, which the BOM repository (022) reads parameter types from.
        eTFieldTypeEDMAutoNum,
        eTFieldTypeEDMRevIDPreset,
        eTFieldTypeEDMStatePreset,
        eTFieldTypeEDMBoolean,
        eTFieldTypeEDMCurrency,
        eTFieldTypeEDMFloat,
        eTFieldTypeEDMNumber,
        /// <summary>
        /// Value 49, the member TFieldTypeConsts.Last names.
        /// </summary>
        eTFieldTypeEDMUDValue,
    }
    public static class TFieldTypeConsts
    {
        public const TFieldType First = TFieldType.ftUnknown;
        public const TFieldType Last = TFieldType.eTFieldTypeEDMUDValue;
    }
}
