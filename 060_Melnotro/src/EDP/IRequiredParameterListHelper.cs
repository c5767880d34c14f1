using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on the required parameters of a component set given as an argument.
    /// </summary>
    public static class IRequiredParameterListHelper
    {
        public static IRequiredParameter Find(IRequiredParameterList list, string argName) => list.Find(argName);

        public static IRequiredParameter FindOrCreate(IRequiredParameterList list, string argName) => list.FindOrCreate(argName);
    }
}
