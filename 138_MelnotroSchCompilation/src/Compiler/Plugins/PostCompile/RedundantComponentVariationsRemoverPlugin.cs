/*
 * Registers a post-compile notification that removes redundant variations from the container's
 * original project through its variant manager. When there is no top-level logical document,
 * nothing is registered, but true is still returned, so the plugin does not run again.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile
{
	using Core.Design;
	using Core.Model;

	public class RedundantComponentVariationsRemoverPlugin: OneTimePostCompilerPlugin
	{
		public override string Name => "RedundantComponentVariationsRemover";

		protected override bool ExecuteInternal(PostCompilerPluginsInput input)
		{
			var topLevelLogicalDocument = input.ProjectAdapter.GetTopLevelLogicalDocument();
			if (topLevelLogicalDocument is null)
			{
				return true;
			}
			ProjectData copiedProjectData = input.ProjectAdapter.ProjectData;
			ProjectContainer projectContainer = input.ProjectContainer;
			projectContainer.RegisterUniqueCompilationNotification(
				() => projectContainer.OriginalProject?.DM_VariantManager().DM_RemoveRedundantVariations(),
				copiedProjectData.Version,
				CompileNotificationType.ePostCompile,
				ActionId.ResolveUnInstalledComponentsMismatches);
			return true;
		}
	}
}
