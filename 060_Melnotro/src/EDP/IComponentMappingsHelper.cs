using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on the component mappings given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IComponentMappingsHelper
    {
        public static IComponent DM_MatchedSourceComponent(IComponentMappings mappings, int argIndex) => mappings.DM_MatchedSourceComponent(argIndex);

        public static IComponent DM_MatchedTargetComponent(IComponentMappings mappings, int argIndex) => mappings.DM_MatchedTargetComponent(argIndex);
    }
}
