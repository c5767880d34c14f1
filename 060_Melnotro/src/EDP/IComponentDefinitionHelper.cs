using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a component definition given as an argument.
    /// </summary>
    public static class IComponentDefinitionHelper
    {
        public static IPartChoiceDataList GetPartChoiceDatas(IComponentDefinition definition) => definition.GetPartChoiceDatas();
    }
}
