/*
 * Looks up the design-data project behind a host project on first use and keeps it for later
 * calls. Each getter first calls LoadProjects, which acts only while both cached references are
 * null. LoadProjects chooses the compiler service by the project's kind and, for board and harness
 * projects, also by the file extension. A workspace gets both a board lookup and a harness lookup
 * on the same path.
 */
using Melnotro.WorkspaceManager.Core;
using System.IO;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DDMObjectsCache
    {
        private Project fProject;                // our bridge to host project
        private IDDMBoardProject fDDMBoardProject; // current DDM Board Project
        private IDDMHarnessProject fDDMHarnessProject;   // current DDM Harness  Project

        // constructor
        public DDMObjectsCache(Project aProject)
        {
            fProject = aProject;
            // Both cached references start null, so the first getter call triggers the lookup.
            Reset();
        }

        // reset
        private void Reset()
        {
            fDDMBoardProject = null;
            fDDMHarnessProject = null;
        }

        // load ddm projects
        protected virtual void LoadProjects()
        {
            // The lookup runs again on every call while both fields stay null. One example is a
            // board project whose file is neither .PrjPcb nor .PrjMbd. Once either field is set,
            // no further lookup happens.
            if (fProject != null && fDDMBoardProject == null && fDDMHarnessProject == null)
            {
                string vFullPath = fProject.ProjectFullPath();

                if (fProject.ObjectKind == TWorkspaceObjectId.eIdProjectBoardLevel)
                {
                    string vExtension = Path.GetExtension(vFullPath);
                    if (StringUtils.SameText(vExtension, ".PrjPcb") || StringUtils.SameText(vExtension, ".PrjMbd"))
                        fDDMBoardProject = EDP.GlobalVars.EDPWorkspace.DM_GetSchCompilator(true).GetDDMProject(vFullPath);
                }
                else

                if (fProject.ObjectKind == TWorkspaceObjectId.eIdProjectHarnessDesign)
                {
                    // fix 1571985
                    if (StringUtils.SameText(Path.GetExtension(vFullPath), ".PrjHar"))
                        fDDMHarnessProject = EDP.GlobalVars.EDPWorkspace.DM_GetHarnessCoreAccess().GetDDMProject(vFullPath);

                }
                else

                if (fProject.ObjectKind == TWorkspaceObjectId.eIdWorkspace)
                {
                    // For a workspace, both services are queried with the workspace path, and
                    // either or both fields may be filled.
                    fDDMBoardProject = EDP.GlobalVars.EDPWorkspace.DM_GetSchCompilator(true).GetDDMProject(vFullPath);
                    fDDMHarnessProject = EDP.GlobalVars.EDPWorkspace.DM_GetHarnessCoreAccess().GetDDMProject(vFullPath);
                }
            }
        }

        // get raw DDMBoardProject
        public IDDMBoardProject GetBoardProjectRaw()
        {
            LoadProjects();
            return fDDMBoardProject;
        }

        // get DDMBoardProject
        public IDDMBoardProject GetBoardProject()
        {
            // get project
            var vProject = GetBoardProjectRaw();

            return vProject;
        }

        // get DDMHarnessProject
        public IDDMHarnessProject GetHarnessProject()
        {
            LoadProjects();
            return fDDMHarnessProject;
        }
    }
}
