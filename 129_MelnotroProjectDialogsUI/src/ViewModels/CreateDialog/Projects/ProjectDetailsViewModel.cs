using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.Core;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor;
using Melnotro.Sdk.DxpAppServer.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects
{
    /// <summary>
    /// The details of a new local project: its name, description, folder on disk and template,
    /// with its parameters; checked before the project is made, and written as the host's
    /// parameter string (Name=Value pairs joined by '|').
    /// </summary>
    public class ProjectDetailsViewModel : NotifyPropertyChangedBase
    {
        private string name;
        private string description;
        private string localStorage;
        private bool isExpandableContentVisible;
        private ProjectTemplateViewModel template;

        public ProjectDetailsViewModel(IProjectService projectService, INewProjectValidator projectValidator,
            IMessageBoxService messageBoxService, IMainDialogService mainDialogService, CreateProjectModel model,
            ParameterEditorViewModel parametersVm)
        {
            ProjectService = projectService;
            ProjectValidator = projectValidator;
            MessageBoxService = messageBoxService;
            MainDialogService = mainDialogService;
            Model = model;
            ParametersEditor = parametersVm;
            ExpandableContentVisibleChangedCommand = new RelayCommand<Size>(OnExpandableContentVisibleChanged);
            BrowseLocalStorageCommand = new SimpleCommand(BrowseLocalStorage);
        }

        protected IProjectService ProjectService { get; }

        protected INewProjectValidator ProjectValidator { get; }

        protected IMessageBoxService MessageBoxService { get; }

        protected IMainDialogService MainDialogService { get; }

        protected CreateProjectModel Model { get; }

        public ParameterEditorViewModel ParametersEditor { get; }

        public ICommand ExpandableContentVisibleChangedCommand { get; }

        public ICommand BrowseLocalStorageCommand { get; }

        /// <summary>Raised with the expandable panel's size each time it is shown or hidden.</summary>
        internal event EventHandler<VisibleChangedEventArgs> ExpandableContentVisibleChanged;

        public string Name { get => name; set => Set(ref name, value); }

        public string Description { get => description; set => Set(ref description, value); }

        /// <summary>The folder the project's own folder is made in.</summary>
        public string LocalStorage { get => localStorage; set => Set(ref localStorage, value); }

        public bool IsExpandableContentVisible { get => isExpandableContentVisible; set => Set(ref isExpandableContentVisible, value); }

        public ProjectTemplateViewModel Template { get => template; private set => Set(ref template, value); }

        /// <summary>Puts the details back to their defaults.</summary>
        public virtual void Init()
        {
            Name = GetDefaultProjectName();
            Description = string.Empty;
            LocalStorage = ProjectService.GetDefaultProjectPath();
            ParametersEditor.Parameters.Clear();
            Model.ServerFolder = string.Empty;
            Model.DefaultAcls.Clear();
        }

        protected virtual string GetDefaultProjectName() => "PCB_Project";

        public void SetDefaultProjectName(string projectName) => Name = projectName;

        public void SetDefaultLocalStorage(string path) => LocalStorage = path;

        /// <summary>The template the project is made from; its parameters head the parameter list.</summary>
        public virtual void UpdateTemplate(ProjectTemplateViewModel projectTemplate)
        {
            Template = projectTemplate;
            ParametersEditor.UpdateTemplateParameters(projectTemplate);
        }

        public virtual bool CanCreate() => !string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(LocalStorage);

        /// <summary>
        /// Checks the name and folder (a message tells the first fault when <paramref name="showErrors"/>);
        /// the stopwatch, when given, times the checks.
        /// </summary>
        public virtual bool Validate(bool showErrors, Stopwatch stopwatch = null)
        {
            var error = GetValidationError();
            if (error != null && showErrors)
                MessageBoxService.ShowWarning("Invalid project details", error, MainDialogService.Dialog);
            return error == null;
        }

        protected virtual string GetValidationError()
        {
            if (!ProjectValidator.ValidateProjectName(Name ?? string.Empty, out var error))
                return error;
            if (ProjectService.IsForbiddenName(Name, out error))
                return error;
            if (string.IsNullOrWhiteSpace(LocalStorage))
                return "Choose the folder the project is made in.";
            if (Directory.Exists(Path.Combine(LocalStorage, Name)))
                return $"The folder {Path.Combine(LocalStorage, Name)} already exists.";
            return null;
        }

        /// <summary>The host's parameters of the new project.</summary>
        public virtual string BuildParameters()
        {
            var parameters = new List<string>
            {
                "ProjectName=" + Name,
                "ProjectPath=" + Path.Combine(LocalStorage ?? string.Empty, Name ?? string.Empty),
            };
            if (Template != null)
            {
                parameters.Add("ProjectKind=" + Template.Kind);
                parameters.Add("TemplateName=" + Template.Name);
                parameters.Add("TemplateLink=" + Template.ProjectLink);
            }
            return string.Join("|", parameters);
        }

        /// <summary>The parameters the project gets: the template's, then the user's (those with a name).</summary>
        public ProjectParameter[] GetProjectParameters() =>
            ParametersEditor.Parameters.Where(p => !string.IsNullOrWhiteSpace(p.Name))
                .Select(p => new ProjectParameter(p.Name, p.Value)).ToArray();

        /// <summary>The ACL entries the project is created with.</summary>
        public virtual IEnumerable<ACLObject> GetProjectDefaultAcls() => Model.DefaultAcls.ToArray();

        private void BrowseLocalStorage()
        {
            var folder = LocalStorage;
            if (ProjectService.RunSelectDirectoryDialog("Choose the folder of the project", ref folder))
                LocalStorage = folder;
        }

        private void OnExpandableContentVisibleChanged(Size size)
        {
            ExpandableContentVisibleChanged?.Invoke(this, new VisibleChangedEventArgs { IsVisible = IsExpandableContentVisible, ContentSize = size });
        }
    }
}
