/*
 * Static forwards to the IComponentSet passed in, returning its required parameter, part choice
 * and model lists, its model links and its default group. Each call asks the set again, and a null
 * set throws NullReferenceException.
 */
using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a component set given as an argument.
    /// </summary>
    public static class IComponentSetHelper
    {
        public static IRequiredParameterList RequiredParameters(IComponentSet componentSet) => componentSet.RequiredParameters();

        public static IRequiredPartChoiceList RequiredPartChoices(IComponentSet componentSet) => componentSet.RequiredPartChoices();

        public static IRequiredModelList RequiredModels(IComponentSet componentSet) => componentSet.RequiredModels();

        public static IModelLinkList ModelLinks(IComponentSet componentSet) => componentSet.ModelLinks();

        public static IGroup DefaultGroup(IComponentSet componentSet) => componentSet.DefaultGroup();
    }
}
