/*
 * Registers the printed electronics layer schema providers and document services provider in a
 * component's dependency container. PEStackupTechnologyComponent calls it while setting up its
 * container, then resolves the providers by the names used here.
 */
#region Using Directives

using Melnotro.ExtensibleLibraries.Services;
using Melnotro.Infrastructure.Composition;
using Melnotro.LayerStackManager.Component.Configuration.OutOfProc;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.Implementation.LayerSchema;
using Melnotro.LayerStackManager.PEStackup.Services;
using Melnotro.LayerStackManager.PEStackup.Implementation.Handlers;
using Melnotro.LayerStackManager.PEStackup.Component;

#endregion

namespace Melnotro.LayerStackManager.PEStackup.Component.Configuration
{
    static class Config
    {
        #region Public Methods

        #region SetupComponentContainer

        /// <summary>
        /// Initializes the container with the printed electronics stackup component services.
        /// </summary> 
        public static void SetupComponentContainer(PEStackupTechnologyComponent component, IDIContainer container)
        {
            // The registrations are grouped in one Configure call, so the container receives all
            // three types together.
            container.Configure(config =>
            {
                // The name must match the one used to resolve the provider in
                // PEStackupTechnologyComponent.InitializeComponent, or resolution by name finds
                // nothing.
                config.RegisterType<ILayerSchemaProvider, PELayerSchemaProvider>(NamedImplementations.PELayerSchemaProvider, LifetimePolicy.Singleton);
                config.RegisterType<ILayerSchemaExtensionProvider, PELayerSchemaExtensionProvider>(NamedImplementations.PELayerSchemaExtensionProvider, LifetimePolicy.Singleton);
                // This type is registered without a name, and a new instance is resolved for each
                // document in CreateDocumentServicesProvider.
                config.RegisterType<IStackupDocumentServicesProvider, PEDocumentServicesProvider>();
            });
        }
        #endregion
        #endregion
    }
}
