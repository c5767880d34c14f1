using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a list of the parameters of an item given as an argument.
    /// </summary>
    public static class IParameterListHelper
    {
        public static IParameter Get(IParameterList list, int argI) => list.Get(argI);
    }
}
