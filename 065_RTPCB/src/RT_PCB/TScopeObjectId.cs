/*
 * Eight rule object kinds, 0 to 7. None is 0, so a zeroed id reads as none, and keep-out is Last.
 */
namespace RT_PCB
{
    public enum TScopeObjectId : byte
    {
        eRuleObject_None,
        eRuleObject_Wire,
        eRuleObject_Pin,
        eRuleObject_Smd,
        eRuleObject_Via,
        eRuleObject_Fill,
        eRuleObject_Polygon,
        eRuleObject_KeepOut,
    }

    public static class TScopeObjectIdConsts
    {
        public const TScopeObjectId First = TScopeObjectId.eRuleObject_None;
        public const TScopeObjectId Last = TScopeObjectId.eRuleObject_KeepOut;
    }
}
