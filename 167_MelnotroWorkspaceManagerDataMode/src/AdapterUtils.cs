/*
 * Looks up the DDM board or harness project held in a project's DDM objects cache and reports
 * through a ref parameter whether one exists. The IsValid checks add a document test: the document
 * must be non-null and its DM_DocumentKind must match one of two kinds for that project type.
 */
using RT_Workspace;
using Rt_Util;
using Basic;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class AdapterUtils
    {
        public static bool TryGetDDMBoardProject(Project aProject, ref IDDMBoardProject aDDMBoardProject)
        {
            // The ref is assigned on every call, so a caller's earlier value is replaced by null
            // when the cache has no board project.
            aDDMBoardProject = aProject.GetDDMObjectsCache.GetBoardProject();
            return (aDDMBoardProject != null);
        }

        public static bool TryGetDDMHarnessProject(Project aProject, ref IDDMHarnessProject aDDMHarnessProject)
        {
            aDDMHarnessProject = aProject.GetDDMObjectsCache.GetHarnessProject();
            return (aDDMHarnessProject != null);
        }

        public static bool IsValidBoardProjectDocument(Project aProject, IDocument aDocument, ref IDDMBoardProject aDDMBoardProject)
        {
            // The ref is filled before the document test, so a call can return false yet still
            // hand back a board project, for example when the document kind is neither of the two
            // accepted ones.
            aDDMBoardProject = aProject.GetDDMObjectsCache.GetBoardProject();
            if (aDDMBoardProject != null && aDocument != null)
            {
                string docKind = aDocument.DM_DocumentKind();
                return (StringUtils.SameText(docKind, "SCH") || StringUtils.SameText(docKind, "ESD"));
            }
            return false;
        }

        public static bool IsValidHarnessProjectDocument(Project aProject, IDocument aDocument, ref IDDMHarnessProject aDDMHarnessProject)
        {
            aDDMHarnessProject = aProject.GetDDMObjectsCache.GetHarnessProject();
            if (aDDMHarnessProject != null && aDocument != null)
            {
                string docKind = aDocument.DM_DocumentKind();
                return (StringUtils.SameText(docKind, "HarnessWiringDiagram") || StringUtils.SameText(docKind, "HarnessLayoutDrawing"));
            }
            return false;
        }
    }
}
