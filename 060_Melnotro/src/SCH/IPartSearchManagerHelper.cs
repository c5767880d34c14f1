using RT_PartSearch;
using RT_SupplyChain;

namespace SCH
{
    /// <summary>
    /// Calls on the part search manager given as an argument.
    /// </summary>
    public static class IPartSearchManagerHelper
    {
        public static IManufacturerPart SelectPart(IPartSearchManager manager) => manager.SelectPart();
    }
}
