/*
 * Adapts a ProjectReleaserConfiguration to RT_Workspace.IProjectReleaserConfiguration, adding
 * release-specific members to those inherited from VaultConfigurationAdapter. Getters read
 * properties or call methods on the wrapped object. The string setters pass their argument through
 * DXP.StringUtils.Unnull before storing it.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ProjectReleaserConfigurationAdapter : VaultConfigurationAdapter, RT_Workspace.IProjectReleaserConfiguration
    {
        public ProjectReleaserConfigurationAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) {
        }

		private ProjectReleaserConfiguration AdaptedObject => GetAdaptedObject<ProjectReleaserConfiguration>(); 

        /// <summary>
        /// Computed by a method call on the wrapped object each time, not read from a stored
        /// property.
        /// </summary>
        public string DM_DefaultContentTypeGUID()
        {
            return AdaptedObject.DefaultContentTypeGUID();
        }

        public string DM_GetConfigurationType()
        {
            return AdaptedObject.ConfigurationType;
        }
        public string DM_GetLocalReleaseTarget()
        {
            return AdaptedObject.LocalReleaseTarget;
        }

        public void DM_SetConfigurationType(string argValue)
        {
            AdaptedObject.ConfigurationType = DXP.StringUtils.Unnull(argValue);
        }
        public void DM_SetLocalReleaseTarget(string argValue)
        {
            AdaptedObject.LocalReleaseTarget = DXP.StringUtils.Unnull(argValue);
        }

        public string DM_SupportedContentTypes()
        {
            return AdaptedObject.SupportedContentTypes();
        }
    }
}
