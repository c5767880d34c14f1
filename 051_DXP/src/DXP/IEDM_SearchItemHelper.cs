using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on a vault search hit given as an argument.
    /// </summary>
    public static class IEDM_SearchItemHelper
    {
        public static TEDM_ObjectClass GetObjectClass(IEDM_SearchItem item) => item.GetObjectClass();
    }
}
