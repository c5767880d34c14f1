/*
 * Turns known TEDM_SpecialString values into display strings, each being the member name without
 * its eEDMSpecialString_ prefix.
 */
namespace Melnotro.Dxp.Interfaces {
    public static class EnumExtensions
    {
        /// <summary>
        /// Called as an extension method, value.DisplayValue(); eight values are mapped, for
        /// example eEDMSpecialString_ItemRevisionLevel1 gives "ItemRevisionLevel1".
        /// </summary>
        public static string DisplayValue(this Rt_EDMS.TEDM_SpecialString specialString) {
            switch (specialString) {
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_Item:
                    return "Item";
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_ItemRevision:
                    return "ItemRevision";
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_ItemAndRevision:
                    return "ItemAndRevision";
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_ItemRevisionBase:
                    return "ItemRevisionBase";
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_ItemRevisionLevel1:
                    return "ItemRevisionLevel1";
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_ItemRevisionLevel2:
                    return "ItemRevisionLevel2";
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_ItemRevisionLevel1AndBase:
                    return "ItemRevisionLevel1AndBase";
                case Rt_EDMS.TEDM_SpecialString.eEDMSpecialString_ItemRevisionLevel2AndLevel1:
                    return "ItemRevisionLevel2AndLevel1";
                // Any other value, including an integer cast to the enum, returns null, so callers
                // must check the result before using it.
                default:
                    return null;
            }
        }
    }
}
