/*
 * Wires up dependency injection for the material library module. It builds the outer module
 * container, which holds the hosting provider. It then fills the component container with
 * component descriptors, precision, options, settings storage, messaging, window and dialog
 * services. It also merges theme resources into the dictionary the hosting provider exposes.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Infrastructure.AppDomains;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.Choice;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Interactivity.FileDialogs;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Messaging.GalaSoft;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Wpf.Components.Hosting;
using Melnotro.MaterialLibrary.Module.Settings;
using Melnotro.MaterialLibrary.Module.Settings.SystemOptions;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.MaterialLibrary.Module.Component.Configuration;

internal static class Config
{
    /// <summary>
    /// Identifier the hosting provider reports as its ComponentId.
    /// </summary>
    public const string ComponentId = "MaterialLibraryModule";

    /// <summary>
    /// Merges the theme dictionaries into the given dictionary; the hosting provider calls this on
    /// the dictionary it later exposes as its resources.
    /// </summary>
    public static void AttachApplicationResources(ResourceDictionary resourceDictionary)
    {
        ThemeManager.MergedDictionary(resourceDictionary);
    }

    /// <summary>
    /// Called from the hosting provider's Dispose as the counterpart to attaching; it performs no
    /// work, so merged theme dictionaries stay in place.
    /// </summary>
    public static void DetachApplicationResources(ResourceDictionary resourceDictionary)
    {
    }

    /// <summary>
    /// Creates a Unity-backed container and registers one hosting provider instance under both the
    /// UI and the plain hosting interfaces, so either lookup yields the same object; only the UI
    /// registration is container-controlled.
    /// </summary>
    public static IDIContainer CreateModuleContainer(MaterialLibraryDxpModule dxpModule)
    {
        DxpUIComponentHostingProvider dxpComponentHostingProvider = new DxpUIComponentHostingProvider(dxpModule);
        UnityContainerAdapter unityContainer = new UnityContainerAdapter();
        unityContainer.Configure(delegate(IContainerConfiguration config)
        {
            config.RegisterInstance<IUIComponentHostingProvider>(dxpComponentHostingProvider, LifetimePolicy.ContainerControlled);
            config.RegisterInstance<IComponentHostingProvider>(dxpComponentHostingProvider, LifetimePolicy.ExternallyControlled);
        });
        return unityContainer;
    }

    public static void SetupComponentContainer(MaterialLibraryModuleComponent component, IDIContainer container)
    {
        ComponentProvider componentProvider = new ComponentProvider();
        // Descriptors from the common assembly are added before those of the module assembly.
        componentProvider.AddRange(CommonAssemblyComponent.GetRuntimeComponentDescriptors());
        componentProvider.AddRange(ModuleAssemblyComponent.GetRuntimeComponentDescriptors());
        // The precision provider is created once from the client's options manager and application
        // data folder; the folder is null when the client API is unavailable.
        PcbPrecisionProvider pcbPrecisionProvider = new PcbPrecisionProvider(GlobalVars.Client.GetOptionsManager(), GlobalVars.Client?.GetClientAPI()?.SpecialFolder_MelnotroApplicationData());
        container.Configure(delegate(IContainerConfiguration config)
        {
            config.RegisterInstance<IPrecisionProvider>(pcbPrecisionProvider, LifetimePolicy.ContainerControlled);
            config.RegisterInstance<IComponentProvider>(componentProvider, LifetimePolicy.ContainerControlled);
            config.RegisterInstance<IOptionsManager>(GlobalVars.Client.GetOptionsManager(), LifetimePolicy.ContainerControlled);
            config.RegisterType<IComponentLoader, ComponentLoader>(LifetimePolicy.ContainerControlled);
            config.RegisterType<IMessenger, GalaSoftMessenger>(LifetimePolicy.ContainerControlled);
            // Settings are read from and written to the registry under module name MaterialLibrary
            // with an empty settings path; the values are matched to constructor parameters by
            // name, so renamed parameters would no longer receive them.
            config.RegisterType<ISettingsStorageService, DxpSettingsStorage>(LifetimePolicy.ContainerControlled, new CtorParameterOverride("serverModuleName", "MaterialLibrary"), new CtorParameterOverride("settingsPath", ""), new CtorParameterOverride("readStorageType", DxpSettingsStorage.StorageType.Registry), new CtorParameterOverride("writeStorageType", DxpSettingsStorage.StorageType.Registry));
            config.RegisterType<ISettingsDataSource, SettingsDataSource>(LifetimePolicy.ContainerControlled);
            config.RegisterType<Melnotro.Infrastructure.Wpf.IWindowFactory, Melnotro.Infrastructure.Wpf.Implementation.WindowFactory>(LifetimePolicy.ContainerControlled);
            // These four interactive processes are registered without a lifetime policy, unlike
            // the services above.
            config.RegisterType<IInteractiveProcess<ConfirmationProcessContext>, Melnotro.Infrastructure.Wpf.Interactivity.Confirmation.ConfirmationProcess>();
            config.RegisterType<IInteractiveProcess<ChoiceContext>, Melnotro.Infrastructure.Wpf.Interactivity.Choice.ChoiceProcess>();
            config.RegisterType<IInteractiveProcess<FileOpenContext>, Melnotro.Infrastructure.Wpf.Interactivity.FileDialogs.FileOpenProcess>();
            config.RegisterType<IInteractiveProcess<FileSaveContext>, Melnotro.Infrastructure.Wpf.Interactivity.FileDialogs.FileSaveProcess>();
        });
    }

    public static readonly string MelnotroSourceName = "Melnotro";

    public static readonly string UserSourceName = "User";
}
