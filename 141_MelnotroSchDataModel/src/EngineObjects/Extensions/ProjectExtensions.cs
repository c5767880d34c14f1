/*
 * Scans a project's logical documents in index order and returns the first electronics system
 * design document, or null if there is none.
 */
using RT_Workspace;

namespace Melnotro.Sch.DataModel.EngineObjects.Extensions
{
    public static class ProjectExtensions
    {
        public static IElectronicsSystemDesignDocument GetEsdDocument(this IProject project)
        {
            for (var i = 0; i < project.DM_LogicalDocumentCount(); i++)
            {
                if (project.DM_LogicalDocuments(i) is IElectronicsSystemDesignDocument esd)
                {
                    return esd;
                }
            }
            return null;
        }
    }
}
