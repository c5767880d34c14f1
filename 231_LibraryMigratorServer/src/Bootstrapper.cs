using LibraryMigrator.Infrastructure.InversionOfControl;
using LibraryMigrator.Server.Dialogs;
using LibraryMigrator.Server.Services;
using LibraryMigrator.Server.Services.Interfaces;

namespace LibraryMigrator.Server
{
    /// <summary>
    /// The plug-in's registrations: the engine's services (282), the module and its services, and the
    /// container manager, which gives each document and dialog a container of the same registrations.
    /// </summary>
    public static class Bootstrapper
    {
        public static void Initialize(DependencyContainer container)
        {
            Engine.Bootstrapper.Initialize(container);
            container
                .Register<IUIFactory, UIFactory>(Lifetime.Singleton)
                .Register<ITaskDialog, TaskDialog>(Lifetime.Singleton)
                .Register<IInteractionService, InteractionService>(Lifetime.Singleton)
                .Register<ISimpleMigrationDialog, SimpleMigrationDialog>()
                .Register<LibraryMigratorServerModule>(Lifetime.Singleton)
                .RegisterInstanceFactoryMethodFor(new ContainerManager(Initialize), Lifetime.Singleton);
        }
    }
}
