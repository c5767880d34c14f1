/*
 * Registers the standard stackup's schema provider, schema extension provider and document
 * services provider in the component's container when the component sets up that container. The
 * two schema providers are registered under name strings that the component later passes to
 * Resolve to get them back.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Features;

using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.StandardStackup.Component.Configuration
{
    internal static class Config
    {
        #region . Component Container Setup .
        /// <summary>
        /// Setup the component container.
        /// </summary>
        /// <param name="container"></param>
        public static void SetupComponentContainer(StandardStackupTechnologyComponent component, IDIContainer container)
        {
            container.Configure(config =>
            {
                // These name strings must match the ones passed to Resolve in InitializeComponent.
                config.RegisterType<ILayerSchemaProvider, Services.StandardLayerSchemaProvider>("StandardLayerSchemaProvider");
                config.RegisterType<ILayerSchemaExtensionProvider, Services.StandardLayerSchemaExtensionProvider>("StandardLayerSchemaExtensionProvider");
                // Registered without a name; CreateDocumentServicesProvider resolves it by
                // interface and supplies the document constructor argument.
                config.RegisterType<IStackupDocumentServicesProvider, Services.StandardDocumentServicesProvider>();
            });
        }
        #endregion
    }
}
