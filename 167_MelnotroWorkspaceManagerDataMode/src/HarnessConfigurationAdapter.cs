/*
 * Marks a project-releaser configuration adapter as RT_Workspace.IHarnessConfiguration; every
 * member comes from ProjectReleaserConfigurationAdapter.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_Workspace;
    using WS_BasicDeclarations;

    internal class HarnessConfigurationAdapter : ProjectReleaserConfigurationAdapter, RT_Workspace.IHarnessConfiguration
    {
        public HarnessConfigurationAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

    }
}
