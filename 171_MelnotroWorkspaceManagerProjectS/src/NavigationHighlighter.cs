using DXP;
using ProjectServices.Interfaces;
using RT_InterfaceListAdapter;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    /// <summary>
    /// Highlights a project's objects on its documents in the highlight methods and object kinds
    /// the workspace preferences choose: the project's cross-prober registers them on every document
    /// that can show them (no source document is excluded).
    /// </summary>
    internal class NavigationHighlighter : INavigationHighlighter
    {
        private readonly IProject project;

        public NavigationHighlighter(IProject aProject)
        {
            project = aProject;
        }

        private static IWorkspacePreferences Preferences => EDP.GlobalVars.EDPWorkspace.DM_Preferences();

        public void HighlightObject(IDMObject argDMObject)
        {
            new NavigationCrossProber(project).CrossProbeToObject(argDMObject, GetState_HighlightMethodSet(), string.Empty);
        }

        public void HighlightGroup(IInterfaceListAdapter argObjectsList)
        {
            new NavigationCrossProber(project).CrossProbeToGroup(argObjectsList, GetState_HighlightMethodSet(), string.Empty);
        }

        public THighlightMethodSet GetState_HighlightMethodSet()
        {
            return Preferences.GetHighlightMethodSet();
        }

        public TWorkspaceObjectIdSet GetState_ObjectsToDisplay()
        {
            return Preferences.GetObjectsToDisplay();
        }

        /// <summary>
        /// Clears the highlighted net of each of the project's documents that is open as a
        /// highlighting document.
        /// </summary>
        public void ResetHighlightedNets()
        {
            if (project == null)
                return;

            for (int i = 0, count = project.DM_LogicalDocumentCount(); i < count; i++)
            {
                if (GlobalVars.Client.GetDocumentByPath(project.DM_LogicalDocuments(i).DM_FullPath()) is IHighlightedDocument document)
                    document.HL_SetHighlightedNet(null);
            }
        }
    }
}
