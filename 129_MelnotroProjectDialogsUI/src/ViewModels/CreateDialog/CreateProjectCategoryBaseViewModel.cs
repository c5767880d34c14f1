/*
 * Builds the list of project templates a create-project category offers, and links the chosen
 * template to a project details view model. InitProjectType refills a shared template list from
 * server and workspace sources for each supported type. It then refreshes the grouped view over
 * that list, resets Project and picks the first template. Picking a template, or selecting the
 * category, pushes the template into Project. Validation and the final create result are both read
 * from Project.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    public abstract class CreateProjectCategoryBaseViewModel
        : CategoryBaseViewModel
    {
        /// <summary>
        /// Backing list for ProjectTypes; it is a plain List, so the view shows changes only after
        /// ProjectTypes.Refresh.
        /// </summary>
        private readonly List<ProjectTemplateViewModel> templates;

        protected readonly IActiveConnectionProvider ConnectionProvider;
        protected readonly IProjectService ProjectService;
        protected readonly Interfaces.Mappers.IProjectTypeMapper ProjectTypeMapper;

        private ProjectTemplateViewModel selectedTemplate;
        private ProjectDetailsViewModel project;

        protected CreateProjectCategoryBaseViewModel(IProjectService projectService, IActiveConnectionProvider connectionProvider, ProjectDetailsViewModel projectViewModel)
        {
            ProjectService = projectService;
            Project = projectViewModel;
            ConnectionProvider = connectionProvider;
            templates = new List<ProjectTemplateViewModel>();

            ProjectTypes = CollectionViewSource.GetDefaultView(templates);

            // The list is still empty here, so only the grouping by project type name is set.
            InitGroupDescriptions();
        }

        /// <summary>
        /// Groups by project type name, and adds a second grouping by location name only when the
        /// list holds both cloud and workspace templates; a list with templates from only one of
        /// these sources gets no location grouping.
        /// </summary>
        private void InitGroupDescriptions()
        {
            ProjectTypes.GroupDescriptions.Clear();
            ProjectTypes.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ProjectTemplateViewModel.NameProjectType)));

            var isCloudTemplateExists = templates.Any(t => t.Location == TemplateLocation.Cloud);
            if (isCloudTemplateExists)
            {
                var isWorkspaceTemplateExists = templates.Any(t => t.Location == TemplateLocation.Workspace);
                if (isWorkspaceTemplateExists)
                {
                    ProjectTypes.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ProjectTemplateViewModel.LocationName)));
                }
            }
        }

        public void InitProjectType()
        {
            // Rebuilding from scratch keeps repeated calls from duplicating entries.
            templates.Clear();

            var cloudTemplates = ProjectService.GetProjectTemplates(RT_Workspace.TTemplateSource.tsServer);
            var workspaceTemplates = ProjectService.GetProjectTemplates(RT_Workspace.TTemplateSource.tsClient);

            // Types are added in the fixed order Board, Flex, Harness, each block headed by its
            // default template, so the first entry is the default template of the first supported
            // type.
            if (IsSupportedProjectType(ProjectType.Board))
            {
                AddProjectTemplatesByType(cloudTemplates, workspaceTemplates, ProjectType.Board);
            }

            if (IsSupportedProjectType(ProjectType.Flex))
            {
                AddProjectTemplatesByType(cloudTemplates, workspaceTemplates, ProjectType.Flex);
            }

            if (IsSupportedProjectType(ProjectType.Harness))
            {
                AddProjectTemplatesByType(cloudTemplates, workspaceTemplates, ProjectType.Harness);
            }

            ProjectTypes.Refresh();

            // Project is reset before the template is chosen, so the template below is applied to
            // fresh details.
            Project.Init();
            // Null when no type is supported; SelectedTemplateChanged then does nothing.
            SelectedTemplate = templates.FirstOrDefault();

            var projectPath = ProjectService.GetProjectPath();
            if (!string.IsNullOrEmpty(projectPath))
            {
                Project.SetDefaultLocalStorage(projectPath);
            }

            // Runs after the list is refilled because its cloud and workspace check reads the new
            // contents.
            InitGroupDescriptions();
        }

        /// <summary>
        /// Adds project templates by the type - the default template first, then cloud templates, then workspace templates
        /// </summary>
        /// <param name="serverTemplates">templates from server</param>
        /// <param name="localTemplates">templates from local workspace</param>
        /// <param name="filterProjectType">target project type</param>
        private void AddProjectTemplatesByType(Interfaces.Dto.ProjectTemplate[] serverTemplates, Interfaces.Dto.ProjectTemplate[] localTemplates, ProjectType filterProjectType)
        {
            // Example: with 2 matching cloud templates and 1 matching workspace template while
            // connected, the order is default, cloud, cloud, workspace; while disconnected it is
            // default, workspace.
            templates.Add(new ProjectTemplateViewModel(ProjectService.CreateDefault(filterProjectType), TemplateLocation.System));

            // Do not include locations for Cloud case. For mixed case (cloud and file systems) location column is added.
            if (IsCloudTemplate)
            {
                // Server templates get the server name as location name; workspace templates keep
                // the empty default.
                var locationName = ConnectionProvider.GetServerName();
                templates.AddRange(GetProjectTemplateByType(serverTemplates, filterProjectType, TemplateLocation.Cloud, locationName));
            }

            templates.AddRange(GetProjectTemplateByType(localTemplates, filterProjectType, TemplateLocation.Workspace));
        }

        /// <summary>
        /// Read from the connection on every access, not cached.
        /// </summary>
        public bool IsCloudTemplate => ConnectionProvider.IsConnected;

        public ICollectionView ProjectTypes { get; }

        public ProjectTemplateViewModel SelectedTemplate
        {
            get { return selectedTemplate; }
            set
            {
                SetAndRun(ref selectedTemplate, value, SelectedTemplateChanged);
            }
        }

        /// <summary>
        /// Skipped while this category is not selected; Select applies the template later.
        /// </summary>
        private void SelectedTemplateChanged()
        {
            if (Selected && SelectedTemplate != null)
            {
                Project.UpdateTemplate(SelectedTemplate);
                ForceUpdateProjectInfo();
            }
        }

        /// <summary>
        /// Assigning null and then the same instance gives Set two real value changes, so listeners
        /// to Project see it re-set even though the object is unchanged.
        /// </summary>
        private void ForceUpdateProjectInfo()
        {
            var tempVM = Project;
            Project = null;
            Project = tempVM;
        }

        public ProjectDetailsViewModel Project
        {
            get { return project; }
            private set
            {
                Set(ref project, value);
            }
        }

        /// <summary>
        /// Subclasses override this to exclude types before the service is asked.
        /// </summary>
        protected virtual bool IsSupportedProjectType(ProjectType type)
        {
            return ProjectService.IsSupportedProjectType(type);
        }

        private IEnumerable<ProjectTemplateViewModel> GetProjectTemplateByType(Interfaces.Dto.ProjectTemplate[] prjTemplates, ProjectType filterProjectType, TemplateLocation location, string locationName = "")
        {
            // Lazy query, evaluated when AddRange enumerates it; templates match by exact
            // ProjectType.
            return prjTemplates.Where(tpl => tpl.ProjectType == filterProjectType).Select(tpl => new ProjectTemplateViewModel(tpl, location, locationName));
        }

        public virtual bool CanCreateProject() => Project.CanCreate();

        public virtual bool Validate(Stopwatch stopwatch = null)
        {
            // Always passes true as the first argument; the stopwatch, which may be null, is
            // passed through.
            return Project.Validate(true, stopwatch);
        }

        public CreateProjectResult BuildCreateProjectResult()
        {
            // Reads all four parts from the current Project at the time of the call.
            return new CreateProjectResult(Project.BuildParameters(), Project.Description, Project.GetProjectParameters(), Project.GetProjectDefaultAcls());
        }

        /// <summary>
        /// Applies the current template on selection, covering picks made by InitProjectType while
        /// the category was not selected; unlike SelectedTemplateChanged it does not re-set
        /// Project.
        /// </summary>
        public override void Select()
        {
            base.Select();

            if (SelectedTemplate != null)
            {
                Project.UpdateTemplate(SelectedTemplate);
            }
        }
    }
}
