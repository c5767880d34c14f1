/*
 * Gives each project its own new ProjectVariantManager whenever a variant manager is requested.
 */
using RT_Workspace;

namespace BelviMex.VariantManager
{
    public class WorkspaceManagerFactory : IWorkspaceManagerFactory
    {
        public IVariantManager CreateVariantManager(IProject project)
        {
            return new ProjectVariantManager(project);
        }
    }
}
