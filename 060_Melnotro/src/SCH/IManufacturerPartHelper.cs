using Rt_MelnotroLibrary;
using RT_SupplyChain;

namespace SCH
{
    /// <summary>
    /// Calls on a manufacturer part given as an argument.
    /// </summary>
    public static class IManufacturerPartHelper
    {
        public static IItemParameter GetParameterAt(IManufacturerPart part, int argIndex) => part.GetParameterAt(argIndex);

        public static IPartProviderInfo GetProviderInfo(IManufacturerPart part) => part.GetProviderInfo();
    }
}
