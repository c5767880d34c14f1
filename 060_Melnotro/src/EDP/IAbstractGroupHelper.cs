using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a component library group given as an argument.
    /// </summary>
    public static class IAbstractGroupHelper
    {
        public static IComponentDefinitionList ComponentDefinitions(IAbstractGroup group) => group.ComponentDefinitions();
    }
}
