using System;
using System.IO;
using System.Reflection;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.ExtensibleLibraries.Wpf.Implementation;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Messaging.GalaSoft;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Wpf.Components.Hosting;
using Melnotro.MaterialLibrary.Services;

namespace Melnotro.MaterialLibrary.Component.Configuration
{
    static class Config
    {
        /// <summary>
        /// Default name of source that defines Material Library delivered by Melnotro. 
        /// </summary>
        public static readonly string MelnotroSourceName = "Melnotro";
       
        /// <summary>
        /// Default name of source that defines user Material Library.
        /// </summary>
        public static readonly string UserSourceName = "User";

        /// <summary>
        /// Path to component bin folder.
        /// </summary>
        public static string BinDirectory { get; private set; }
        

        /// <summary>
        /// Directory path to user custom library.
        /// </summary>
        public static string UserDirectory { get; private set; }

        #region DI Configuration

        /// <summary>
        /// Default implementation to config Component Container.
        /// </summary>
        public static void SetupComponentContainer(MaterialLibraryComponent component, IDIContainer container)
        {
            var hosting = container.TryResolve<IUIComponentHostingProvider>();
            if (hosting is null)
            {
                // The component cannot run without a host, because UserDataLocation comes from the
                // hosting provider.
                throw new Exception($"Component {component.ComponentDescriptor} can not be self-hosted");
            }
            // BinDirectory is the folder of the executing assembly, which is where the Data folder
            // with the Melnotro library is expected.
            BinDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            UserDirectory = hosting.UserDataLocation;
            // The user directory is created so that the user library file can later be written
            // there.
            if (!Directory.Exists(UserDirectory))
            {
                Directory.CreateDirectory(UserDirectory);
            }


            // -------------------------------------------------------------
            // Messenger service - register if not already registered in unity container.

            if (!container.IsRegistered<IMessenger>())
            {
                container.Configure(config =>
                {
                    config.RegisterType<IMessenger, GalaSoftMessenger>(LifetimePolicy.Singleton);
                });
            }


            // -------------------------------------------------------------
            // Component file settings storage - for view settings
            // register if not already registered in unity container

            if (!container.IsRegistered<ISettingsStorageService>())
            {
                // Settings are stored per component, for example under
                // %AppData%\Melnotro\<ComponentId>\Settings.xml.
                var userSettingsDirectoryPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    $@"Melnotro\{hosting.ComponentId}");
                
                if (!Directory.Exists(userSettingsDirectoryPath))
                {
                    Directory.CreateDirectory(userSettingsDirectoryPath);
                }

                string userSettingsPath = Path.Combine(userSettingsDirectoryPath, "Settings.xml");

                container.Configure(config =>
                {
                    config.RegisterType<ISettingsStorageService, FileSettingsStorage>(
                        LifetimePolicy.Singleton,
                        new CtorParameterOverride("storageFilePath", userSettingsPath)
                        );
                });
            }

            if (!container.IsRegistered<ISettingsDataSource>())
            {
                container.Configure(config =>
                {
                    config.RegisterType<ISettingsDataSource, SettingsDataSource>(LifetimePolicy.Singleton);
                });
            }
            // -------------------------------------------------------------
            // Material Library Component default registration into parent container.

            container.Configure(config =>
            {
                config.RegisterType<IExtensibleLibraryDataSource, ExtensibleLibraryDataSource>(LifetimePolicy.Singleton);
                // IServiceClientFactory has no lifetime policy given, unlike the singletons around
                // it.
                config.RegisterType<IServiceClientFactory, DefaultServiceClientFactory>();
                config.RegisterType<IExtensibleLibraryService, ExtensibleLibraryService>(
                    "ExtensibleLibraryServiceFromFile",
                    new CtorParameterOverride("storageFilePath", "storageFilePath parameter must be overriden"),
                    new CtorParameterOverride("isReadOnly", true)
                    );
                config.RegisterType<IExtensibleLibraryService, ExtensibleLibraryService>(
                    "ExtensibleLibraryServiceFromStream",
                    new CtorParameterOverride("stream", typeof(Stream), "stream parameter must be overriden")
                    );
                config.RegisterType<IEntityGridSettingsIdProvider, EntityGridSettingsIdProvider>(LifetimePolicy.Singleton);
                config.RegisterType<IColumnsProvider, MaterialLibraryColumnProvider> (LifetimePolicy.Singleton);
                config.RegisterType<IAttachedPropertiesProvider, AttachedPropertiesProvider>(LifetimePolicy.Singleton);
                config.RegisterType<IPropertyVisualMetadataProvider, PropertyVisualMetadataProvider>(LifetimePolicy.Singleton);
            });

        }

        #endregion
    }
}
