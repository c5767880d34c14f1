using Autofac;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.ProjectDialogs.X2.Mappers;

namespace Melnotro.ProjectDialogs.X2
{
    /// <summary>
    /// Registers the dialogs' providers over the host (one instance each): its defaults, session,
    /// projects, version control, task dialogs, share manager, menus, icons, workspace, connection,
    /// recent projects and the mappers of its objects.
    /// </summary>
    public static class ContainerHelper
    {
        public static void Register(ContainerBuilder containerBuilder)
        {
            RegisterCommon(containerBuilder);
            containerBuilder.RegisterType<ShareManagerProvider>().As<IShareManagerProvider>().SingleInstance();
            containerBuilder.RegisterType<RcsMenuManager>().As<IRcsMenuManager>().SingleInstance();
            containerBuilder.RegisterType<EdmsObjectsMapper>().As<IEdmsObjectsMapper>().SingleInstance();
            containerBuilder.RegisterType<ProjectParameterToFeatureMapper>().As<IProjectParameterToFeatureMapper>().SingleInstance();
            containerBuilder.RegisterType<RecentProjectsProvider>().As<IRecentProjectsProvider>().SingleInstance();
            containerBuilder.RegisterType<ElectronicDesignDataProvider>().As<IElectronicDesignDataProvider>().SingleInstance();
        }

        /// <summary>What the share dialog needs (its share manager provider is registered by the UI's share registrations).</summary>
        public static void RegisterShareProject(ContainerBuilder containerBuilder)
        {
            RegisterCommon(containerBuilder);
        }

        private static void RegisterCommon(ContainerBuilder containerBuilder)
        {
            containerBuilder.RegisterType<DefaultsProvider>().As<IDefaultsProvider>().SingleInstance();
            containerBuilder.RegisterType<SessionProvider>().As<ISessionProvider>().SingleInstance();
            containerBuilder.RegisterType<ProjectService>().As<IProjectService>().SingleInstance();
            containerBuilder.RegisterType<VersionControlProvider>().As<IVersionControlProvider>().SingleInstance();
            containerBuilder.RegisterType<TaskDialogProvider>().As<ITaskDialogProvider>().SingleInstance();
            containerBuilder.RegisterType<ProjectTypeMapper>().As<IProjectTypeMapper>().SingleInstance();
            containerBuilder.RegisterType<IconProvider>().As<IIconProvider>().SingleInstance();
            containerBuilder.RegisterType<WorkspaceService>().As<IWorkspaceService>().SingleInstance();
            containerBuilder.RegisterType<ActiveConnectionProvider>().As<IActiveConnectionProvider>().SingleInstance();
        }
    }
}
