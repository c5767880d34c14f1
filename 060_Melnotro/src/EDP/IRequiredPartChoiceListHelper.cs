using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a list of the required part choices of a component set given as an argument.
    /// </summary>
    public static class IRequiredPartChoiceListHelper
    {
        public static IRequiredPartChoice Get(IRequiredPartChoiceList list, int argI) => list.Get(argI);
    }
}
