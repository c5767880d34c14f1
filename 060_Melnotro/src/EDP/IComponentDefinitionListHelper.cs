using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a list of the component definitions of a group given as an argument.
    /// </summary>
    public static class IComponentDefinitionListHelper
    {
        public static IComponentDefinition Get(IComponentDefinitionList list, int argI) => list.Get(argI);
    }
}
