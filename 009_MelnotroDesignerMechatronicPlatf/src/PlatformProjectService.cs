/*
 * Tracks which design project the current document belongs to and publishes it as the current
 * project. SetCurrentDocument resolves a document path through the workspace to its owning
 * project, wraps it as project data with the last acknowledgement time read from the project's
 * option storage, and assigns it to CurrentProject. The CurrentProject setter compares identity
 * fields, moves notification subscriptions from the old project to the new one in background
 * tasks, releases the old COM project reference and raises ProjectChanged.
 * UpdateLastAcknowledgement writes a new time back to the same storage section in round-trip text.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using DXP;
using EDP;
using StringComparison = System.StringComparison;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Melnotro.Designer.Mechatronic.Platform
{
    [Export(typeof (IProjectService))]
    [Export(typeof (IPlatformProjectService))]
    internal class PlatformProjectService : IPlatformProjectService, IApplicationSpecific
    {
        private static string externalParamsSectionName = "";
        /// <summary>
        /// Section name under which parameters are kept in the project's options storage, built
        /// from the platform strings on first read and reused afterwards.
        /// </summary>
        private static string ExternalParamsSectionName
        {
            get
            {
                if ("" == externalParamsSectionName)
                {
                    externalParamsSectionName = PlatformStrings.PlatformName + " Mechatronic " + PlatformStrings.FeatureName;
                }
                return externalParamsSectionName;
            }
        }

        public event ProjectChangedHandler ProjectChanged;

        /// <summary>
        /// Supplied by composition; the CurrentProject setter uses it to subscribe and unsubscribe
        /// project IDs.
        /// </summary>
        [Import] private INotificationService notificationService;

        /// <summary>
        /// Returns null for a null project, so a document without a project leads to a null current
        /// project.
        /// </summary>
        private static PlatformProjectData ProjectDataFromADProject(IProject dxpProject, string documentName)
        {
            if (dxpProject == null)
                return null;

            return PlatformProjectData.CreateFromDxpProject(dxpProject, GetLastAcknowledgement(dxpProject), documentName);
        }
        
        /// <summary>
        /// Any missing step falls back to DateTime.MinValue: no project, no storage, an empty value
        /// or text not in "O" format. The default handed to storage is MinValue formatted as "O",
        /// so an absent entry parses back to MinValue.
        /// </summary>
        private static DateTime GetLastAcknowledgement(IProject edpProject)
        {
            if (edpProject == null) return DateTime.MinValue;
            var storage = IProjectHelper.DM_OptionsStorage(edpProject);
            if (storage == null) return DateTime.MinValue;
            string lastAcknowledgment = storage.GetExternalParameterValue(ExternalParamsSectionName, "LastAcknowledgment", DateTime.MinValue.ToString("O"));
            if (string.IsNullOrEmpty(lastAcknowledgment)) return DateTime.MinValue;
            try
            {
                return DateTime.TryParseExact(lastAcknowledgment, "O", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var result) ? result : DateTime.MinValue;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Resolves a path to a workspace document and then to its owning project, returning null
        /// wherever a step yields nothing.
        /// </summary>
        private IProject GetADProjectByDocumentName(string argDocumentName)
        {
            if (argDocumentName == null)
                return null;

            IDXPWorkSpace wks = IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client);
            if (wks == null)
                return null;

            var doc = IDXPWorkSpaceHelper.DM_GetDocumentFromPath(wks, argDocumentName);
            if (doc == null)
                return null;

            // The "as" cast gives null when the document's project is not an IProject.
            var proj = IDXPDocumentHelper.DM_Project(doc) as IProject;

            // we need to release the COM reference to the document, otherwise the app will wait to release the project
            // and block the uninstallation process
            if (Marshal.IsComObject(doc))
                Marshal.ReleaseComObject(doc);

            return proj;
        }

        private PlatformProjectData currentProject;

        private const string LastAcknowledgmentParamName = "LastAcknowledgment";

        private const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        #region IProjectService interface members

        /// <summary>
        /// Only the single hosting application type checked here is supported.
        /// </summary>
        public bool SupportsApplication(HostingApplicationType application)
        {
            return application == HostingApplicationType.Melnotro;
        }

        public ProjectData CurrentProject {
            get { return currentProject; }

            // A change is judged by ID, Name and PlatformDocumentName, where two nulls compare
            // equal, so assigning null over null does nothing. If those match but the underlying
            // project object differs, only the COM reference is swapped, with no resubscription
            // and no ProjectChanged event.
            private set
            {
                var newData = value as PlatformProjectData;

                if (newData?.ID != currentProject?.ID || newData?.Name != currentProject?.Name || 
                    newData?.PlatformDocumentName != currentProject?.PlatformDocumentName)
                {
                    if (currentProject != null)
                    {
                        // make this async so that no waiting is required
                        var projectToUnsubscribe = currentProject;
                        Task.Run(() => notificationService.Unsubscribe(projectToUnsubscribe.ID));
                    }
                    // The old project's COM reference is released before the field is pointed at
                    // the new data.
                    ReleaseDxpProject (currentProject);
                    currentProject = newData;
                    if (currentProject != null)
                    {
                        // make this async so that no waiting is required
                        var projectToSubscribe = currentProject;
                        Task.Run(() => notificationService.Subscribe(projectToSubscribe.ID));
                    }
                    // Raised once the subscription task has been started, not after it finishes.
                    ProjectChanged?.Invoke();
                }
                else if (newData?.DxpProject != currentProject?.DxpProject)
                {
                    ReleaseDxpProject (currentProject);
                    currentProject = newData;
                }
            }
        }

        /// <summary>
        /// Releases only the COM project held by the data; nothing happens for null data or a
        /// project that is not a COM object.
        /// </summary>
        private void ReleaseDxpProject(PlatformProjectData projectdata)
        {
            if (projectdata == null)
                return;

            if (Marshal.IsComObject(projectdata.DxpProject))
                Marshal.ReleaseComObject (projectdata.DxpProject);
        }

        /// <summary>
        /// Returns early when the path matches the current project's full path ignoring case, e.g.
        /// "Board.Doc" against "board.doc".
        /// </summary>
        public void SetCurrentDocument(string documentName)
        {
            if (CurrentProject != null && CurrentProject.ProjectFullPath.Equals(documentName, StringComparison.OrdinalIgnoreCase))
                return;

            // DocumentName is updated even when the lookup finds no project.
            DocumentName = documentName;
            CurrentProject = ProjectDataFromADProject(GetADProjectByDocumentName(documentName), documentName);
        }

        /// <summary>
        /// Nothing changes unless the current data holds a project; the in-memory stamp is set
        /// first, then persisted as "O" text, which GetLastAcknowledgement parses back.
        /// </summary>
        public void UpdateLastAcknowledgement (DateTime stamp)
        {
            if (CurrentADProject != null)
            {
                var newStamp = stamp;
                if (CurrentProject != null)
                    CurrentProject.LastChangeNotificationAcknowledgement = newStamp;
                var storage = IProjectHelper.DM_OptionsStorage(CurrentADProject);
                if (storage != null)
                {
                    var dateTimeAsString = newStamp.ToString("O");
                    storage.ModifyExternalParameter(ExternalParamsSectionName, LastAcknowledgmentParamName, dateTimeAsString);
                }
            }
        }

        public string DocumentName { get; private set; }

        /// <summary>
        /// Null when there is no current project.
        /// </summary>
        public IProject CurrentADProject
        {
            get
            {
                if (currentProject == null) return null;
                return currentProject.DxpProject;
            }
        }

        public PlatformProjectData CreateProjectDataFromDxpDocument(IDXPDocument doc)
        {
            // ProjectDataFromADProject returns null when the document has no project, and then
            // null is returned.
            var result = ProjectDataFromADProject(IDXPDocumentHelper.DM_Project(doc) as IProject, doc.DM_FullPath());
            // On success, ProjectFullPath is set to the document's full path.
            if (result != null)
                result.ProjectFullPath = doc.DM_FullPath();
            return result;
        }

        public ProjectData ShowProjectCreationUi(ServerConnectionData connection)
        {
            throw new NotSupportedException();
        }

        public RepositoryData[] GetVcsRepositories(ServerConnectionData connection)
        {
            throw new NotImplementedException();
        }

        public void CreateProject(ServerConnectionData connection, ProjectData project)
        {
            throw new NotImplementedException();
        }

        public ProjectData[] GetAvailableProjects(ServerConnectionData connection, UiProgressData progress = null)
        {
            throw new NotImplementedException();
        }

        public ProjectData SelectProjectUi(ServerConnectionData connection, ProjectData[] availableProjects, bool allowCreateNewProject)
        {
            throw new NotImplementedException();
        }

        public bool ResolveOneProjectLocalMap(ProjectData project)
        {
            throw new NotImplementedException();
        }

        public bool ResolveAllProjectsLocalMap(MbaProjectMap map)
        {
            throw new NotImplementedException();
        }

        public void CheckoutProject(ProjectData project)
        {
            throw new NotImplementedException();
        }

        public void CloseCurrentProject()
        {
            throw new NotImplementedException();
        }

        public object GetProjectByGUID(ServerConnectionData connection, string guid)
        {
            throw new NotImplementedException();
        }

        public ProjectData[] GetAvailableProjects(ServerConnectionData connection, bool onlyMBA, UiProgressData progress = null)
        {
            throw new NotImplementedException();
        }

        public ProjectData SelectProjectUi(ServerConnectionData connection, ProjectData[] availableProjects, bool allowCreateNewProject, bool isMultiboard)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
