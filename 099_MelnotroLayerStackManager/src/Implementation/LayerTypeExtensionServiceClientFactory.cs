using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Composition;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// Component that creates a <see cref="IServiceClient"/> instance which can be used to communicate with the specified data source.
    /// This <see cref="IServiceClientFactory"/> implementation supports custom <see cref="IServiceClient"/> instantiations.
    /// </summary>
    [Export(typeof(IServiceClientFactory), Lifetime = Lifetime.Hosted)]
    [ExportPriority(50)]
    internal class LayerTypeExtensionServiceClientFactory : DefaultServiceClientFactory
    {
        /// <summary>
        /// Creates a new instance of <see cref="LayerTypeExtensionServiceClientFactory"/>.
        /// </summary>
        /// <param name="container">The Dependency Injection container.</param>
        [ImportingConstructor]
        public LayerTypeExtensionServiceClientFactory(IDIContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Creates a new <see cref="IServiceClient"/> instance for the specified <paramref name="sourceDefinition"/>
        /// </summary>
        public override IServiceClient CreateClient(ISourceDefinition sourceDefinition)
        {
            // A stackup document is its own service client, so no client is built for it. Priority
            // 50 lets this factory be chosen over the default one.
            if (sourceDefinition is IStackupDocument document)
            {
                return (IServiceClient)document;
            }

            return base.CreateClient(sourceDefinition);
        }
    }
}
