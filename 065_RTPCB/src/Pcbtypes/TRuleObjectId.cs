/*
 * Byte enum of rule object kinds with values 0 to 6. It is numbered apart from TObjectId, so 4 is
 * a via here but a track there.
 */
namespace Pcbtypes
{
    public enum TRuleObjectId : byte
    {
        eRuleObject_None = 0,
        eRuleObject_Wire = 1,
        eRuleObject_Pin = 2,
        eRuleObject_Smd = 3,
        eRuleObject_Via = 4,
        eRuleObject_Fill = 5,
        eRuleObject_Polygon = 6
    }

    public static class TRuleObjectIdConsts
    {
        public const TRuleObjectId First = TRuleObjectId.eRuleObject_None;
        public const TRuleObjectId Last = TRuleObjectId.eRuleObject_Polygon;
    }
}
