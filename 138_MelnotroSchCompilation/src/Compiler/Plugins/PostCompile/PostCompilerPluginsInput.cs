/*
 * Bundles the constraints data, project adapter and project container passed to each post-compile
 * plugin's Execute. The struct is copied per call, while the three references stay shared.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile
{
	using Adapters;
	using Core.Constraints;

	public struct PostCompilerPluginsInput
	{
		public PostCompilerPluginsInput(
			ConstraintsData constraintsData,
			ProjectAdapter projectAdapter,
			ProjectContainer projectContainer)
		{
			this.ConstraintsData = constraintsData;
			this.ProjectAdapter = projectAdapter;
			this.ProjectContainer = projectContainer;
		}

		public ConstraintsData ConstraintsData { get; }

		public ProjectAdapter ProjectAdapter { get; }

		public ProjectContainer ProjectContainer { get; }
	}
}
