using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    /// <summary>Where a project template comes from.</summary>
    public enum TemplateLocation
    {
        System,
        Cloud,
        Workspace
    }

    /// <summary>
    /// A project template in the create dialog's list, grouped by its project type (and by its
    /// location when both server and workspace templates are listed); its parameters become the
    /// new project's first parameters.
    /// </summary>
    public class ProjectTemplateViewModel : NotifyPropertyChangedBase
    {
        public ProjectTemplateViewModel(ProjectTemplate template, TemplateLocation location, string locationName = "")
        {
            Template = template;
            Location = location;
            LocationName = locationName;
            var parameters = new List<ParameterViewModel>();
            var list = template.TemplateParameters;
            for (var i = 0; list != null && i < list.GetCount(); i++)
            {
                var parameter = list.GetParameterByIndex(i);
                parameters.Add(new ParameterViewModel { Name = parameter.Name, Value = parameter.Value, IsTemplateParameter = true, CanDelete = false });
            }
            TemplateParameters = parameters;
        }

        public ProjectTemplate Template { get; }

        public string Name => Template.TemplateName;

        public string Kind => Template.Kind;

        public string ProjectLink => Template.ProjectLink;

        public ProjectType ProjectType => Template.ProjectType;

        /// <summary>The group the template is listed under: its project type's name.</summary>
        public string NameProjectType => ProjectType switch
        {
            ProjectType.Pcb => "PCB Project",
            ProjectType.Harness => "Harness Project",
            ProjectType.Multiboard => "Multi-board Project",
            ProjectType.IntegratedLibrary => "Integrated Library",
            ProjectType.Script => "Script Project",
            ProjectType.SystemDesign => "System Design",
            _ => ProjectType.ToString()
        };

        public TemplateLocation Location { get; }

        public string LocationName { get; }

        public IReadOnlyList<ParameterViewModel> TemplateParameters { get; }
    }
}
