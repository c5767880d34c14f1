using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on vault results given as an argument: a basic result's outcome, an item links result's links.
    /// </summary>
    public static class IEDM_AsyncBasicResultHelper
    {
        public static IEDM_Result GetResult(IEDM_AsyncResult result) => result.GetResult();
    }

    public static class IULB_ItemLinksResultHelper
    {
        public static rt_basic.IInterfaceList GetItemLinks(IULB_ItemLinksResult result) => result.GetItemLinks();
    }
}
