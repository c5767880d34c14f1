/*
 * Static wrappers that pass each call straight to the given version-controlled project and return
 * its result. Only GetProject checks for null, and it returns null for a null project.
 */
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on a version-controlled project given as an argument.
    /// </summary>
    public static class IVcsProjectHelper
    {
        public static IDXPProject GetProject(IVcsProject vcsProject) => vcsProject?.GetProject();

        /// <summary>
        /// This and the wrappers below call through the argument with no null check.
        /// </summary>
        public static IVcsDesignVault DesignVault(IVcsProject vcsProject) => vcsProject.DesignVault();

        public static TProviderType ProviderType(IVcsProject vcsProject) => vcsProject.ProviderType();

        public static TVCSStatusSet GetStatus(IVcsProject vcsProject, string fileName, IVcsBackgroundThread thread) => vcsProject.GetStatus(fileName, thread);
    }
}
