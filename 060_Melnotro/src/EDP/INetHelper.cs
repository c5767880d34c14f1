using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a net given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class INetHelper
    {
        public static INetItem DM_AllNetItems(INet net, int argIndex) => net.DM_AllNetItems(argIndex);

        public static ILine DM_Lines(INet net, int argIndex) => net.DM_Lines(argIndex);
    }
}
