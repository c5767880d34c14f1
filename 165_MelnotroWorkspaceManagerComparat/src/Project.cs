/*
 * Snapshots an IProject's full path and constraint-manager flag at construction and keeps the
 * interface for later calls.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class Project : DMObject
    {
        public IProject ProjectIntf { get; private set; }
        public string ProjectFullPath { get; }
        public bool ConstraintManagerFlow { get; }

        public Project(IProject project) : base(project)
        {
            ProjectIntf = project;
            ProjectFullPath = project.DM_ProjectFullPath().Unnull();
            ConstraintManagerFlow = project.DM_ConstraintManagerFlow();
        }
    }
}
