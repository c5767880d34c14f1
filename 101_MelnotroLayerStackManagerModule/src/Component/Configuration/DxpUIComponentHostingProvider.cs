/*
 * Supplies the module's hosting context: a component id, UI hosting mode, an assembly resolver
 * over fixed probe folders, and a theme resource dictionary. It also gives the user data folder
 * and answers theme and no-GUI queries through the DXP client. Dispose releases the dictionary and
 * resolver that the constructor created.
 */
using System;
using Melnotro.Infrastructure.AppDomains;
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Wpf.Components.Hosting;
using Melnotro.LayerStackManager.Module.Component;
using System.Windows;
using System.Reflection;
using System.IO;

namespace Melnotro.LayerStackManager.Module.Component.Configuration
{
    internal class DxpUIComponentHostingProvider : IUIComponentHostingProvider, IComponentHostingProvider, IDisposable
    {
        public DxpUIComponentHostingProvider(LayerStackManagerDxpModule dxpModule)
        {
            DxpModule = dxpModule;

            var moduleDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Parent of the module folder; a module in Root\Modules gives Root, where the Unity
            // container folder is probed.
            var programRoot = Path.GetDirectoryName(moduleDirectory);

            AssemblyResolver = new AssemblyResolver(new[]
            {
                moduleDirectory,
                Path.Combine(programRoot, @"DotNet\Unity.Container.5.8.6"),
                Path.Combine(moduleDirectory, "Components")
            });

            AppResources = new ResourceDictionary();
            Config.AttachApplicationResources(AppResources);
            // Null when the module has no client or the client returns no API.
            UserDataLocation = dxpModule.Client?.GetClientAPI()?.SpecialFolder_MelnotroApplicationData();
        }

        public void Dispose()
        {
            Config.DetachApplicationResources(AppResources);
            ((IDisposable)AssemblyResolver).Dispose();
        }

        public LayerStackManagerDxpModule DxpModule { get; }

        public string ComponentId => Config.ComponentId;
        public ComponentHostingMode HostingMode => ComponentHostingMode.Ui;
        public IAssemblyResolver AssemblyResolver { get; }

        public string UserDataLocation { get; }

        private ResourceDictionary AppResources { get; }

        /// <summary>
        /// Falls back to an empty string when no UI themes are registered.
        /// </summary>
        string IUIComponentHostingProvider.ThemeName => DXP.DxpThemeManager.ThemeManager.GetUIThemeCount() != 0 ? DXP.DxpThemeManager.ThemeManager.CurrentUITheme().GetHRID() : string.Empty;
        ResourceDictionary IUIComponentHostingProvider.Resources => AppResources;

        /// <summary>
        /// False when there is no client.
        /// </summary>
        public bool IsNoGuiMode => DxpModule.Client?.ProductInfo().SupportsUIFeature("NoGUI", false) ?? false;
    }
}
