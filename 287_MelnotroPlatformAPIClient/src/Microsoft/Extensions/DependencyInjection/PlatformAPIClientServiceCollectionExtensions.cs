/*
 * Registers a GraphQL client in two layers: the caller's collection gets forwarding singletons,
 * while a private inner collection holds the transport, serializers, result builders, executors
 * and query objects. The inner collection is filled and built only inside the
 * ClientServiceProvider factory, the first time something resolves that provider. The returned
 * ClientBuilder holds both collections, so registrations added to the inner one before that first
 * resolve are included, and additions after the inner provider is built are not seen.
 */
using System.Linq;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Provides extension methods to <see cref="IServiceCollection"/> to register the PlatformAPIClient.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public static class PlatformAPIClientServiceCollectionExtensions
{
    /// <summary>
    /// Adds the PlatformAPIClient so that it can be consumed via dependency injection.
    /// </summary>
    /// <param name="services">The service collection to add the PlatformAPIClient services to.</param>
    /// <param name="strategy">Defines the execution strategy for GraphQL requests.</param>
    public static global::StrawberryShake.IClientBuilder<global::Melnotro.PlatformAPIClient.State.PlatformAPIClientStoreAccessor> AddPlatformAPIClient(
        this global::Microsoft.Extensions.DependencyInjection.IServiceCollection services,
        global::StrawberryShake.ExecutionStrategy strategy = global::StrawberryShake.ExecutionStrategy.NetworkOnly)
    {
        // Kept apart from the caller's collection so the client's internal registrations stay out
        // of the application's container; it is captured both by the factory below and by the
        // returned builder.
        var clientServices = new global::Microsoft.Extensions.DependencyInjection.ServiceCollection();

        // ConfigureClient and BuildServiceProvider run inside this factory, once, on the first
        // resolve; the outer provider sp is handed in so inner factories can later pull
        // IHttpClientFactory and serializers from it.
        services.AddSingleton(
            sp => new ClientServiceProvider(
                ConfigureClient(sp, clientServices, strategy).BuildServiceProvider()));

        services.AddSingleton(
            sp => new global::Melnotro.PlatformAPIClient.State.PlatformAPIClientStoreAccessor());

        // Each of these forwards to the inner provider, so the outer and inner containers hand out
        // the same single query or client instance instead of constructing a second copy.
        services.AddSingleton(
            sp => sp.GetRequiredService<ClientServiceProvider>()
                .GetRequiredService<global::Melnotro.PlatformAPIClient.SolSolutionsQuery>());

        services.AddSingleton(
            sp => sp.GetRequiredService<ClientServiceProvider>()
                .GetRequiredService<global::Melnotro.PlatformAPIClient.SupRefDesignByIdQuery>());

        services.AddSingleton(
            sp => sp.GetRequiredService<ClientServiceProvider>()
                .GetRequiredService<global::Melnotro.PlatformAPIClient.PlatformAPIClient>());

        services.AddSingleton(
            sp => sp.GetRequiredService<ClientServiceProvider>()
                .GetRequiredService<global::Melnotro.PlatformAPIClient.IPlatformAPIClient>());

        // The builder receives the same client name that ConfigureClient passes to CreateClient,
        // together with both collections.
        return new global::StrawberryShake.ClientBuilder<global::Melnotro.PlatformAPIClient.State.PlatformAPIClientStoreAccessor>(
            "PlatformAPIClient", services, clientServices);
    }

    /// <summary>
    /// Fills the inner collection. parentServices is the outer provider and is read lazily inside
    /// factories for services the client does not own; the same collection is returned so the
    /// caller can build it directly.
    /// </summary>
    private static global::Microsoft.Extensions.DependencyInjection.IServiceCollection ConfigureClient(
        global::System.IServiceProvider parentServices,
        global::Microsoft.Extensions.DependencyInjection.ServiceCollection services,
        global::StrawberryShake.ExecutionStrategy strategy = global::StrawberryShake.ExecutionStrategy.NetworkOnly)
    {
        // The connection is a singleton, but it is given a delegate rather than a client, so a new
        // HttpClient is requested from IHttpClientFactory each time the delegate runs. If the
        // parent has no IHttpClientFactory, GetRequiredService throws when this connection is
        // first resolved.
        services.AddSingleton<global::StrawberryShake.Transport.Http.IHttpConnection>(sp =>
        {
            var clientFactory = parentServices.GetRequiredService<global::System.Net.Http.IHttpClientFactory>();
            return new global::StrawberryShake.Transport.Http.HttpConnection(() =>
            {
                // This must match a named HttpClient registration in the parent for that
                // configuration to apply; an unregistered name still yields a client with default
                // settings.
                return clientFactory.CreateClient("PlatformAPIClient");
            });
        });
        // The client's own DesProjectTypeSerializer and the library's scalar serializers are all
        // registered under ISerializer, so resolving IEnumerable<ISerializer> returns every one in
        // registration order.
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::Melnotro.PlatformAPIClient.DesProjectTypeSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.StringSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.BooleanSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.ByteSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.ShortSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.IntSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.LongSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.FloatSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.DecimalSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.UrlSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.UUIDSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.IdSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.DateTimeSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.DateSerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.ByteArraySerializer>();
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.TimeSpanSerializer>();

        services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, global::StrawberryShake.Serialization.JsonSerializer>();
        // The resolver gets the parent's ISerializer registrations first, followed by this
        // collection's, so serializers an application adds to its own container are included too.
        // If the parent registers none, that enumerable is simply empty.
        services.AddSingleton<global::StrawberryShake.Serialization.ISerializerResolver, global::StrawberryShake.Serialization.SerializerResolver>(sp =>
        {
            return new global::StrawberryShake.Serialization.SerializerResolver(
                parentServices.GetRequiredService<global::System.Collections.Generic.IEnumerable<global::StrawberryShake.Serialization.ISerializer>>().Concat(
                sp.GetRequiredService<global::System.Collections.Generic.IEnumerable<global::StrawberryShake.Serialization.ISerializer>>()));
        });
        // The generic registration and the non-generic alias below return the same factory
        // instance. The non-generic alias is repeated for the second operation, so an IEnumerable
        // resolve yields both factories while a single resolve returns the last one added.
        services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.ISolSolutionsResult>, global::Melnotro.PlatformAPIClient.State.SolSolutionsResultFactory>();
        services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp =>
        {
            return sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.ISolSolutionsResult>>();
        });
        // The query object also serves as its own request factory, so this alias resolves the
        // ISolSolutionsQuery singleton registered further down; factory registrations do not
        // depend on their order.
        services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp =>
        {
            return sp.GetRequiredService<global::Melnotro.PlatformAPIClient.ISolSolutionsQuery>();
        });
        services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Melnotro.PlatformAPIClient.ISolSolutionsResult>, global::Melnotro.PlatformAPIClient.State.SolSolutionsBuilder>();
        // The storeless executor sends requests over the shared HTTP connection; the builder and
        // patcher are passed as delegates, so they are resolved from the inner provider only when
        // the executor invokes them.
        services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISolSolutionsResult>>(sp => new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Melnotro.PlatformAPIClient.ISolSolutionsResult>(
            sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
            () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Melnotro.PlatformAPIClient.ISolSolutionsResult>>(),
            () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));

        services.AddSingleton<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>, global::StrawberryShake.Json.JsonResultPatcher>();
        // The concrete and interface registrations resolve one singleton, which the outer
        // forwarding also reaches.
        services.AddSingleton<global::Melnotro.PlatformAPIClient.SolSolutionsQuery>();
        services.AddSingleton<global::Melnotro.PlatformAPIClient.ISolSolutionsQuery>(
            sp => sp.GetRequiredService<global::Melnotro.PlatformAPIClient.SolSolutionsQuery>());
        // The SolSolutions wiring is repeated here for SupRefDesignById.
        services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>, global::Melnotro.PlatformAPIClient.State.SupRefDesignByIdResultFactory>();
        services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp =>
        {
            return sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>>();
        });
        services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp =>
        {
            return sp.GetRequiredService<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery>();
        });
        services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>, global::Melnotro.PlatformAPIClient.State.SupRefDesignByIdBuilder>();
        services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>>(sp => new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>(
            sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
            () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>>(),
            () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));

        services.AddSingleton<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>, global::StrawberryShake.Json.JsonResultPatcher>();
        services.AddSingleton<global::Melnotro.PlatformAPIClient.SupRefDesignByIdQuery>();
        services.AddSingleton<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery>(
            sp => sp.GetRequiredService<global::Melnotro.PlatformAPIClient.SupRefDesignByIdQuery>());
        // The client is built by constructor injection from the two query interfaces above; its
        // interface alias returns the same instance.
        services.AddSingleton<global::Melnotro.PlatformAPIClient.PlatformAPIClient>();
        services.AddSingleton<global::Melnotro.PlatformAPIClient.IPlatformAPIClient>(
            sp => sp.GetRequiredService<global::Melnotro.PlatformAPIClient.PlatformAPIClient>());

        return services;
    }

    /// <summary>
    /// Giving the inner provider its own type lets the outer container register it as a singleton
    /// without colliding with its built-in IServiceProvider, and disposing the outer container then
    /// disposes the inner provider with its singletons.
    /// </summary>
    private sealed class ClientServiceProvider
        : global::System.IServiceProvider
        , global::System.IDisposable
    {
        private readonly global::System.IServiceProvider _provider;

        public ClientServiceProvider(global::System.IServiceProvider provider)
        {
            _provider = provider;
        }

        public object GetService(global::System.Type serviceType)
        {
            return _provider.GetService(serviceType);
        }

        public void Dispose()
        {
            if (_provider is global::System.IDisposable d)
            {
                d.Dispose();
            }
        }
    }
}
