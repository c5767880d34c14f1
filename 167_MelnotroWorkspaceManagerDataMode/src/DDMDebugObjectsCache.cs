/*
 * A variant of DDMObjectsCache whose LoadProjects does nothing, so both getters return null for
 * any project.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DDMDebugObjectsCache : DDMObjectsCache
    {
        public DDMDebugObjectsCache(Project aProject) : base(aProject)
        {
        }

        protected override void LoadProjects()
        {
        }
    }
}
