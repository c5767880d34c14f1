/*
 * Holds the UI component's identifier string and a routine that registers its component-scope
 * services in the given DI container.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Services;

namespace Melnotro.LayerStackManager.UI.Component.Configuration
{
    internal static class Config
    {
        public const string ComponentId = "LayerStackManagerUI";

        public static void SetupComponentContainer(LayerStackManagerUIComponent component, IDIContainer container) {
            // Singleton lifetime gives one shared brush resource key provider within this
            // container.
            container.Configure(config => {
                // Component scope services
                config.RegisterType<ILayerBrushResourceKeyProvider, DefaultLayerBrushResourceKeyProvider>(LifetimePolicy.Singleton);
            });
        }
    }
}
