using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a list of the part choices of a component definition given as an argument.
    /// </summary>
    public static class IPartChoiceDataListHelper
    {
        public static IPartChoiceData Get(IPartChoiceDataList list, int argI) => list.Get(argI);
    }
}
