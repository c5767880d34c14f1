using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on raw search options given as an argument.
    /// </summary>
    public static class IEDM_RawSearchOptionsHelper
    {
        public static IEDM_SearchConditionBooleanQuery CreateBooleanCondition(IEDM_RawSearchOptions options) => options.CreateBooleanCondition();
    }
}
