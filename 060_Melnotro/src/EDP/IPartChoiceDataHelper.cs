using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a part choice of a component definition given as an argument.
    /// </summary>
    public static class IPartChoiceDataHelper
    {
        public static IRequiredPartChoice GetRequiredPartChoice(IPartChoiceData data) => data.GetRequiredPartChoice();
    }
}
