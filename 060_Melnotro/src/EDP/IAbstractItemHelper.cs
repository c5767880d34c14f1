using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a component library item (definition or group) given as an argument.
    /// </summary>
    public static class IAbstractItemHelper
    {
        public static IParameterList Parameters(IAbstractItem item) => item.Parameters();

        public static Rt_EDMS.IModelChoiceList ModelChoices(IAbstractItem item) => item.ModelChoices();

        /// <summary>A component definition's model choices, as the component library's list.</summary>
        public static Rt_ComponentLibrary.IModelChoiceList ModelChoices(IComponentDefinition definition) => definition.ModelChoices();
    }
}
