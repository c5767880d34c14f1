using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a component variation given as an argument.
    /// </summary>
    public static class IComponentVariationHelper
    {
        public static TVariationKind DM_VariationKind(IComponentVariation variation) => variation.DM_VariationKind();

        public static IComponentLibraryLink DM_AlternateLibraryLink(IComponentVariation variation) => variation.DM_AlternateLibraryLink();

        public static IParameterVariation DM_Variations(IComponentVariation variation, int argIndex) => variation.DM_Variations(argIndex);
    }
}
