/*
 * Four byte-sized thermal relief sources: from rule (0), manual (1), and two custom kinds, 2 and
 * 3, which are distinct values.
 */
namespace RT_PCB
{
    public enum TPadViaThermalReliefDataType : byte
    {
        trtFromRule,
        trtManual,
        eCustom,
        tdtCustomRelief,
    }
    public static class TPadViaThermalReliefDataTypeConsts
    {
        public const TPadViaThermalReliefDataType First = TPadViaThermalReliefDataType.trtFromRule;
        public const TPadViaThermalReliefDataType Last = TPadViaThermalReliefDataType.tdtCustomRelief;
    }
}
