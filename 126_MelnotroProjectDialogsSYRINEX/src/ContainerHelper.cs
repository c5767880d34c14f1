/*
 * Registers this module's providers and services with an Autofac container builder. The client
 * providers are registered as their concrete types because other providers, such as
 * FoldersProvider, ask for them by class in their constructors.
 */
using Melnotro.ProjectDialogs.SYRINEX.Clients;
using Melnotro.ProjectDialogs.Interfaces;
using Autofac;

namespace Melnotro.ProjectDialogs.SYRINEX
{
    public static class ContainerHelper
    {
        public static void Register(ContainerBuilder containerBuilder)
        {
            // A registration marked SingleInstance shares one object for the whole container, so
            // state held by that provider is shared by all its consumers.
            containerBuilder.RegisterType<ProjectsClientProvider>().SingleInstance();
            containerBuilder.RegisterType<VaultClientProvider>().SingleInstance();
            containerBuilder.RegisterType<ProjectProvider>().As<IProjectsProvider>().SingleInstance();
            containerBuilder.RegisterType<ShareMembersProvider>().As<IShareMembersProvider>().SingleInstance();
            containerBuilder.RegisterType<FoldersProvider>().As<IFoldersProvider>().SingleInstance();
            containerBuilder.RegisterType<ProjectFoldersProvider>().As<IProjectFoldersProvider>().SingleInstance();
            containerBuilder.RegisterType<NewProjectValidator>().As<INewProjectValidator>().SingleInstance();
            containerBuilder.RegisterType<IdsClientGlobalProvider>().SingleInstance();
            containerBuilder.RegisterType<IdsClientWorkspaceProvider>().SingleInstance();
            // Without SingleInstance, Autofac's default lifetime applies, so these two services
            // are created anew on each resolve.
            containerBuilder.RegisterType<ViewerUploadService>().As<IViewerUploadService>();
            containerBuilder.RegisterType<A365Service>().As<IA365Service>();
        }
    }
}
