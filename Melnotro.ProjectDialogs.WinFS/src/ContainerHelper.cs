/*
 * Registers each Windows file system provider with Autofac under its interface as a single
 * instance, so every resolve from the built container returns the same object. It must run on the
 * builder before Build is called.
 */
using Autofac;
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.WinFS
{
    /// <summary>Registers the dialogs' file system providers, one instance each.</summary>
    public static class ContainerHelper
    {
        public static void Register(ContainerBuilder containerBuilder)
        {
            containerBuilder.RegisterType<LocalProjectInfoProvider>().As<ILocalProjectInfoProvider>().SingleInstance();
            containerBuilder.RegisterType<LocalProjectsProvider>().As<ILocalProjectsProvider>().SingleInstance();
            containerBuilder.RegisterType<LocalFoldersProvider>().As<ILocalFoldersProvider>().SingleInstance();
            containerBuilder.RegisterType<WorkingCopyChecker>().As<IWorkingCopyChecker>().SingleInstance();
            containerBuilder.RegisterType<BrowseProvider>().As<IBrowseProvider>().SingleInstance();
        }
    }
}
