/*
 * Builds the Autofac containers the dialogs resolve from. Build registers the UI, X2, SYRINEX and
 * WinFS modules and passes isChoose only to the UI module. BuildShareProject uses share-specific
 * UI and X2 registrations, adds SYRINEX and leaves out WinFS. Callers own the returned container
 * and dispose it.
 */
using Melnotro.ProjectDialogs.SYRINEX;
using Melnotro.ProjectDialogs.UI;
using Melnotro.ProjectDialogs.WinFS;
using Melnotro.ProjectDialogs.X2;
using Autofac;
using Autofac.Builder;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal static class ContainerHelper
	{
		public static IContainer Build(bool isChoose = false)
		{
			var builder = new ContainerBuilder();

			UI.ContainerHelper.Register(builder, isChoose);
			X2.ContainerHelper.Register(builder);
			SYRINEX.ContainerHelper.Register(builder);
			WinFS.ContainerHelper.Register(builder);

			var container = builder.Build(ContainerBuildOptions.None);
			return container;
		}

		public static IContainer BuildShareProject()
		{
			var builder = new ContainerBuilder();
			UI.ContainerHelper.RegisterShareProject(builder);
			X2.ContainerHelper.RegisterShareProject(builder);

			SYRINEX.ContainerHelper.Register(builder);

			var container = builder.Build(ContainerBuildOptions.None);
			return container;
		}
	}
}
