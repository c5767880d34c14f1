/*
 * Holds the component's identifier and the registrations for its dependency container.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.LayerStackManager.UI.Services;
using System.Runtime.CompilerServices;

namespace Melnotro.LayerStackManager.UI.Component.Configuration
{
    internal static class Config
    {
        #region Constants

        public const string ComponentId = "LayerStackManagerUI";

        #endregion

        public static void SetupComponentContainer(LayerStackManagerUIComponent component, IDIContainer container)
        {
            container.Configure(config =>
            {
                // Registers DefaultLayerBrushResourceKeyProvider as ILayerBrushResourceKeyProvider
                // with the Singleton lifetime policy. The component's
                // GetLayerBrushResourceKeyProvider resolves it from this container.
                config.RegisterType<ILayerBrushResourceKeyProvider, DefaultLayerBrushResourceKeyProvider>(LifetimePolicy.Singleton);
            });     
        }
    }
}
