using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a project variant given as an argument.
    /// </summary>
    public static class IProjectVariantHelper
    {
        public static IComponentVariation DM_Variations(IProjectVariant variant, int argIndex) => variant.DM_Variations(argIndex);

        public static IComponentVariation DM_FindComponentVariationByUniqueId(IProjectVariant variant, string argUniqueId) => variant.DM_FindComponentVariationByUniqueId(argUniqueId);
    }
}
