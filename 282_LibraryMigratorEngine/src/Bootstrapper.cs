/*
 * Registers the engine's services in the dependency container through one chain of Register calls.
 * The migrator, server data, directory and vault settings services are registered as singletons,
 * so Initialize has to run before any of them is resolved.
 */
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.Services;
using LibraryMigrator.Infrastructure.InversionOfControl;

namespace LibraryMigrator.Engine
{
    public static class Bootstrapper
    {
        public static void Initialize(DependencyContainer container)
        {
            container
            .Register<ILibraryMigratorService, LibraryMigratorService>(Lifetime.Singleton)
            .Register<IServerDataProvider, ServerDataProvider>(Lifetime.Singleton)
            .Register<IMigrationDirectoryService, MigrationDirectoryService>(Lifetime.Singleton)
            .Register<IVaultSettingsStorage, VaultSettingsStorage>(Lifetime.Singleton)
            .RegisterInstanceFactoryMethodFor<Rt_EDMS.IParameterValueConvertorFactory>(EDP.Utils.CreateEDMS_ParameterValueConvertorFactory(), Lifetime.Singleton)
            .Register<ParameterValueConvertor>()
            .Register<ServerParameterFactory>();
        }
    }
}
