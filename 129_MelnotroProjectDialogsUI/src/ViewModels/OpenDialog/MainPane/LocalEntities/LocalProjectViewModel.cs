/*
 * View model for a local project entry in the open dialog. It copies the managed flag and type
 * from the DTO and resolves the icon path and view-only status once, at construction. The
 * view-only tooltip is chosen on each read, depending on whether the client product supports the
 * workspace-licensing UI feature.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.Properties;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities
{
    public class LocalProjectViewModel : LocalEntityViewModel
    {
        public LocalProjectViewModel(LocalProject projectDto, IIconProvider iconProvider, IProjectService projectService)
            : base(projectDto)
        {
            Dto = projectDto;
            IsManaged = projectDto.IsManaged;
            Type = projectDto.Type;

            // Path comes from the base class, which was set by base(projectDto) before this body
            // runs.
            ImageSrc = iconProvider.GetImagePathByProjectName(Path, projectDto.VaultGuid, IsManaged);
            IsViewOnlyProject = projectService.IsViewOnlyProjectType(Type);
        }

        public bool IsManaged { get; }

        public ProjectType Type { get; }

        public string ImageSrc { get; }

        internal LocalProject Dto { get; }

        public string ViewOnlyProjectTooltip
        {
            get
            {
                if (DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("WorkspaceLicensing"))
                {
                    return Resources.ViewOnlyProjectTooltipWorkspace;
                }

                return Resources.ViewOnlyProjectTooltip;
            }
        }
    }
}
