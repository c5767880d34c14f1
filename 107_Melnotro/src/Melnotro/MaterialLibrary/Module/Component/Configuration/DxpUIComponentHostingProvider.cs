/*
 * Hosts the material library component inside the module. It supplies the component id, the module
 * hosting mode, an assembly resolver, theme resources and the user data folder. On disposal it
 * detaches the resources and disposes the resolver.
 */
using System;
using System.IO;
using System.Reflection;
using Melnotro.Infrastructure.AppDomains;
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Wpf.Components.Hosting;
using DXP;
using static DXP.DxpThemeManager;

namespace Melnotro.MaterialLibrary.Module.Component.Configuration;

internal class DxpUIComponentHostingProvider : IUIComponentHostingProvider, IComponentHostingProvider, IDisposable
{
    public DxpUIComponentHostingProvider(MaterialLibraryDxpModule dxpModule)
    {
        DxpModule = dxpModule;
        // The resolver probes the folder holding this executing assembly.
        string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        AssemblyResolver = new AssemblyResolver(new[] { directoryName });
        AppResources = new System.Windows.ResourceDictionary();
        Config.AttachApplicationResources(AppResources);
        RT_ClientServerInterface.IClientAPI_Interface clientApi = dxpModule.Client?.GetClientAPI();
        // Null when the module has no client or the client API is unavailable.
        UserDataLocation = clientApi?.SpecialFolder_MelnotroApplicationData();
    }

    public void Dispose()
    {
        Config.DetachApplicationResources(AppResources);
        ((IDisposable)AssemblyResolver).Dispose();
    }

    public string UserDataLocation { get; }

    public MaterialLibraryDxpModule DxpModule { get; }

    public string ComponentId => Config.ComponentId;

    public ComponentHostingMode HostingMode => ComponentHostingMode.Module;

    public IAssemblyResolver AssemblyResolver { get; }

    private System.Windows.ResourceDictionary AppResources { get; }

    string IUIComponentHostingProvider.ThemeName
    {
        get
        {
            // Read on every access, so it follows whatever theme is current at that moment.
            return ThemeManager.CurrentUITheme().GetHRID();
        }
    }

    System.Windows.ResourceDictionary IUIComponentHostingProvider.Resources => AppResources;

    /// <summary>
    /// False when the module has no client; otherwise the product's NoGUI feature flag, defaulting
    /// to false.
    /// </summary>
    public bool IsNoGuiMode => DxpModule.Client?.ProductInfo().SupportsUIFeature("NoGUI", false) ?? false;
}
