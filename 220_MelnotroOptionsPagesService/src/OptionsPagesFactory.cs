/*
 * Builds options pages by looking up a provider registered under a server name and a page name.
 * NewWorkflowHelper reads one internal feature flag on first use and caches it.
 * OptionsPagesFactory registers a fixed set of primitive-defaults providers and one harness
 * general provider in its constructor, filing each into a two-level dictionary. CreateOptionsPage
 * then only reads that dictionary and asks the matching provider for a page bound to the caller's
 * actions.
 */
using Melnotro.OptionsPages.Service.Interfaces;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.OptionsPages.Service.Proivider.Harness;
using Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;
using RT_ClientServerInterface;

namespace Melnotro.OptionsPages.Service;

public static class NewWorkflowHelper
{
    /// <summary>
    /// Null means the flag has not been read yet; after the first read it holds the result for the
    /// rest of the process, so later changes to the internal option are not seen.
    /// </summary>
    private static bool? isIPPPerformanceImprovementsAvailable = null;

    public static bool IsIPPPerformanceImprovementsAvailable()
    {
        if (isIPPPerformanceImprovementsAvailable.HasValue)
            return isIPPPerformanceImprovementsAvailable.Value;
        
        var internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
        isIPPPerformanceImprovementsAvailable = internalOptions.ReadFeatureBoolean("PCB.Performance.InteractivePropertyPanel.Optimization", false);
        return isIPPPerformanceImprovementsAvailable.Value;
    }
}

public class OptionsPagesFactory : IOptionsPageFactory
{
    /// <summary>
    /// The outer key is the provider's ServerName and the inner key is its PageName.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, IOptionsPageProvider>> pageProviders = new();
    private readonly IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService;
    private readonly IPropertyProviderManager propertyProviderManager;
    private readonly IHarnessGeneralOptionsPageService harnessOptionsPageService;

    public OptionsPagesFactory(IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService, 
        IPropertyProviderManager propertyProviderManager,
        IHarnessGeneralOptionsPageService harnessOptionsPageService)
    {
        this.primitiveDefaultsOptionsPageService = primitiveDefaultsOptionsPageService;
        this.propertyProviderManager = propertyProviderManager;
        this.harnessOptionsPageService = harnessOptionsPageService;
        Init();
    }

    public IOptionsPage CreateOptionsPage(string serverName, string optionsPageName, IOptionPageActions optionPageActions)
    {
        // Throws KeyNotFoundException when either the server name or the page name was never
        // registered.
        return pageProviders[serverName][optionsPageName].GetPage(optionPageActions);
    }

    private void Init()
    {
        RegisterOptionsPageProvider(new PrimitiveDefaultsOptionsSystemDesignProvider(primitiveDefaultsOptionsPageService, propertyProviderManager));
        RegisterOptionsPageProvider(new PrimitiveDefaultsOptionsPCBProvider(primitiveDefaultsOptionsPageService, propertyProviderManager));
        RegisterOptionsPageProvider(new PrimitiveDefaultsOptionsSCHProvider(primitiveDefaultsOptionsPageService, propertyProviderManager));
        RegisterOptionsPageProvider(new PrimitiveDefaultsOptionsHarnessProvider(primitiveDefaultsOptionsPageService, propertyProviderManager));
        
        RegisterOptionsPageProvider(new HarnessGeneralOptionsProvider(harnessOptionsPageService));
    }

    private void RegisterOptionsPageProvider(IOptionsPageProvider provider)
    {
        if (!pageProviders.ContainsKey(provider.ServerName))
        {
            pageProviders[provider.ServerName] = new Dictionary<string, IOptionsPageProvider>();
        }

        // A later provider with the same server and page name replaces the earlier one.
        pageProviders[provider.ServerName][provider.PageName] = provider;
    }
}
