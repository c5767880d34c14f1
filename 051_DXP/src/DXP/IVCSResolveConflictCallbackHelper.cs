using RT_VcsInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on the host's conflict resolver given as an argument.
    /// </summary>
    public static class IVCSResolveConflictCallbackHelper
    {
        public static TVcsResolutionResult ResolveForFile(IVCSResolveConflictCallback callback, string filePath) => callback.ResolveForFile(filePath);
    }
}
