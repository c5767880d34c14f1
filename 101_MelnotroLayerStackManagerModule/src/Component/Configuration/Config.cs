/*
 * Builds and fills the module's dependency-injection container in two steps. CreateModuleContainer
 * must run first: it registers one hosting provider under both hosting interfaces, and
 * SetupComponentContainer later resolves that provider to get its assembly resolver.
 * SetupComponentContainer also stores the module directory in shared static state and scans it for
 * components. It then registers settings, messaging, dialog and serialization services. Last, it
 * adds the material library server module when one can be found or started.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.Choice;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Interactivity.FileDialogs;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Messaging.GalaSoft;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Components.Hosting;
using Melnotro.Infrastructure.Wpf.Implementation;
using Melnotro.Infrastructure.Wpf.Interactivity.Choice;
using Melnotro.Infrastructure.Wpf.Interactivity.FileDialogs;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Module.DxpIntegration;
using Melnotro.LayerStackManager.Module.DxpSettings;
using Melnotro.MaterialLibrary.Module.Settings;
using Melnotro.LayerStackManager.Module.IppIntegration;
using Melnotro.LayerStackManager.Module.Serialization;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Module.Component.Configuration
{
    internal static class Config
    {
        public static readonly string MelnotroSourceName = "Melnotro";
        public static readonly string UserSourceName = "User";
        
        /// <summary>
        /// The hosting provider also reports this value as its component id.
        /// </summary>
        public const string ComponentId = "LayerStackManagerModule";
        public const string ComponentSectionKey = "Component";

        /// <summary>
        /// Set only as a side effect of SetupComponentContainer, so it stays null until that call
        /// has run.
        /// </summary>
        public static string ModuleDirectory { get; private set; }
        public static string UserDirectory { get; private set; }

        /// <summary>
        /// Merges the theme dictionary into the given dictionary; the hosting provider's
        /// constructor calls this on its own resource dictionary.
        /// </summary>
        public static void AttachApplicationResources(ResourceDictionary resourceDictionary)
            => ThemeManager.MergedDictionary(resourceDictionary);

        public static void DetachApplicationResources(ResourceDictionary resourceDictionary)
        {
       
        }
        /// <summary>
        /// Creates DI container for the module as a whole.
        /// </summary>
        public static IDIContainer CreateModuleContainer(LayerStackManagerDxpModule dxpModule)
        {
            // The constructor builds the assembly resolver and the resource dictionary, so this
            // one object carries both for as long as it is registered.
            var componentHostingProvider = new DxpUIComponentHostingProvider(dxpModule);
            var container = new UnityContainerAdapter();
            container.Configure(config =>
            {
                // The same instance goes under both interfaces with different lifetime policies,
                // so resolving either interface yields this provider.
                config.RegisterInstance<IUIComponentHostingProvider>(
                    componentHostingProvider,
                    LifetimePolicy.Singleton);
                config.RegisterInstance<IComponentHostingProvider>(
                    componentHostingProvider,
                    LifetimePolicy.External);
            });
            return container;
        }

        public static void SetupComponentContainer(LayerStackManagerModuleComponent component, IDIContainer container)
        {
            // Needs a container prepared by CreateModuleContainer, since that is where
            // IComponentHostingProvider is registered.
            var hostingProvider = container.Resolve<IComponentHostingProvider>();

            // The folder holding the running module assembly is the root of the component search
            // below.
            ModuleDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var componentProvider = new ComponentProvider();
            // Searches every subdirectory and loads through the hosting provider's resolver, which
            // probes the module, Unity and Components folders.
            componentProvider.AddFromDirectory(ModuleDirectory, hostingProvider.AssemblyResolver, SearchOption.AllDirectories);

            container.Configure(config =>
            {
                config.RegisterInstance<IComponentProvider>(componentProvider, LifetimePolicy.Singleton);

                config.RegisterInstance<RT_ClientServerInterface.IOptionsManager>(
                    DXP.GlobalVars.Client.GetOptionsManager(),
                    LifetimePolicy.Singleton);

                config.RegisterType<IComponentLoader, ComponentLoader>(LifetimePolicy.Singleton);
                config.RegisterType<IMessenger, GalaSoftMessenger>(LifetimePolicy.Singleton);
                // The overrides name DxpSettingsStorage constructor parameters as strings, so they
                // must stay in step with that constructor; both reads and writes use registry
                // storage under LayerStackManager with an empty settings path.
                config.RegisterType<ISettingsStorageService, DxpSettingsStorage>(
                    LifetimePolicy.Singleton,
                    new Infrastructure.Composition.CtorParameterOverride("serverModuleName", "LayerStackManager"),
                    new Infrastructure.Composition.CtorParameterOverride("settingsPath", ""),
                    new Infrastructure.Composition.CtorParameterOverride("readStorageType", DxpSettingsStorage.StorageType.Registry),
                    new Infrastructure.Composition.CtorParameterOverride("writeStorageType", DxpSettingsStorage.StorageType.Registry));
                config.RegisterType<ISettingsDataSource, SettingsDataSource>(LifetimePolicy.Singleton);
                config.RegisterType<IWindowFactory, WindowFactory>(LifetimePolicy.Singleton);

                // Register Interactive Processes for Infrastructure UI components
                config.RegisterType<IInteractiveProcess<MessageProcessContext>, DxpMessageProcess>();
                config.RegisterType<IInteractiveProcess<ConfirmationProcessContext>, DxpConfirmationProcess>();
                config.RegisterType<IInteractiveProcess<ChoiceContext>, ChoiceProcess>();
                config.RegisterType<IInteractiveProcess<FileOpenContext>, FileOpenProcess>();
                config.RegisterType<IInteractiveProcess<FileSaveContext>, FileSaveProcess>();

                // Registered under a name, so callers resolve it with that same key string.
                config.RegisterType<IStackupDocumentDataSerializerEngine, StackupDocumentKvlSerializer_V8_0>(
                    "StackupDocumentKvlSerializer_V8_0");

                config.RegisterType<IIntegrationService, IPPIntegrationService>(LifetimePolicy.Singleton);
            });

            var client = component.DxpModule.Client;
            // nameof(MaterialLibrary) yields the plain string MaterialLibrary, which is the server
            // module name both looked up and started here.
            RT_ClientServerInterface.IServerModule materialLib = client.GetServerModuleByName(nameof(MaterialLibrary));
            if (materialLib == null)
            {
                // One start attempt is made, and the lookup is repeated only if the start reports
                // success; a failed start leaves materialLib null.
                bool started = client.StartServer(nameof(MaterialLibrary));
                if (started) materialLib = client.GetServerModuleByName(nameof(MaterialLibrary));
            }

            if (materialLib != null)
            {
                // Registration happens only when the module implements IMaterialLibrary, so the
                // container may hold no IMaterialLibrary at all.
                if (materialLib is Melnotro.MaterialLibrary.IMaterialLibrary realMaterialLib)
                {
                    container.Configure(config =>
                    {
                        config.RegisterInstance<Melnotro.MaterialLibrary.IMaterialLibrary>(realMaterialLib, LifetimePolicy.External);
                    });
                }
            }
        }
    }
}
