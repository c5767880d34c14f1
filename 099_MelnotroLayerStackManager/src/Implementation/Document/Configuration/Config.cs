/*
 * Prepares the per-document dependency-injection container and holds shared configuration keys.
 * SetupDocumentContainer registers the given StackupDocument under several interfaces, a mapper
 * provider shared across calls, and implementation types for feature sets, library data sources
 * and service clients. It must run for a document before anything resolves these services from
 * that container.
 */
using System;

using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Mapping;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Document.Configuration;

internal static class Config
{
    public static readonly string ImportedMaterialPropertyNamePrefix = "Material.";
    public static readonly string MaterialSchemaMapping = "MaterialSchemaMapping";
    public static readonly string DocumentDataMapping = "DocumentDataMapping";

    /// <summary>
    /// Static Lazy with the default constructor, so one MapperProvider is created on first use and
    /// then reused by every document's container.
    /// </summary>
    private static readonly Lazy<MapperProvider> mapperProvider = new();

    public static void SetupDocumentContainer(
        StackupDocument document,
        IDIContainer container
        )
    {
        container.Configure(
            c =>
            {
                // The same document instance is registered under four interfaces here, so
                // resolving any of them yields one shared object.
                c.RegisterInstance<IStackupDocumentInternal>(document);
                c.RegisterInstance<IStackupDocument>(document);
                c.RegisterInstance<IMapperProvider>(mapperProvider.Value);
                c.RegisterInstance<ILinkedObjectsProvider>(document);

                // These are registered by type, so the container builds the implementations and
                // supplies their dependencies from the registrations above.
                c.RegisterType<IFeatureSetManager, FeatureSetManager>();
                c.RegisterType<IExtensibleLibraryDataSource, ExtensibleLibraryDataSource>();
                c.RegisterType<IServiceClientFactory, LayerTypeExtensionServiceClientFactory>();
            }
            );
    }
}
