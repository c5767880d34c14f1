/*
 * Registers a GraphQL client named PlatformAPI with dependency injection by building a second,
 * private service container for the client's internals and exposing chosen services from it in the
 * caller's container. AddPlatformAPI adds forwarding registrations to the caller's collection and
 * waits to fill the inner collection until the ClientServiceProvider singleton is first resolved.
 * At that point ConfigureClient adds the HTTP connection, the serializers and one block of
 * registrations per operation, and the inner provider is built. Every forwarded operation
 * therefore comes from that one inner provider. The caller's container must supply an
 * IHttpClientFactory, and any ISerializer entries it holds are merged into the client's serializer
 * resolver.
 */
using System;
using System.Text.Json;

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    /// Static extension class holding the registration entry point and the nested wrapper that
    /// links the caller's container to the client's own provider.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public static class PlatformAPIServiceCollectionExtensions
    {
        /// <summary>
        /// Returns a client builder tied to both collections. Nothing in the inner collection is
        /// built here: the lambda in the ClientServiceProvider registration runs on first
        /// resolution, so the HTTP factory and the parent serializers are read from the
        /// application's final root provider. The strategy argument is passed through to
        /// ConfigureClient.
        /// </summary>
        public static global::StrawberryShake.IClientBuilder<Melnotro.PlatformAPIClient.State.PlatformAPIClientStoreAccessor> AddPlatformAPI(
            this IServiceCollection services,
            global::StrawberryShake.ExecutionStrategy strategy = global::StrawberryShake.ExecutionStrategy.NetworkOnly)
        {
            // Separate collection for the client's internals. Because it is separate, the many
            // ISerializer, IOperationRequestFactory, IOperationResultDataFactory and
            // IResultPatcher entries added in ConfigureClient never appear in the application's
            // container.
            var clientServices = new ServiceCollection();
            // As a singleton factory, this runs ConfigureClient and BuildServiceProvider once, on
            // the first request for ClientServiceProvider, which happens when any forwarded
            // service below is first resolved. Anything added to clientServices before then, for
            // example through the returned builder, is already in the collection, and
            // ConfigureClient's entries land after it. For a single-service lookup the container
            // returns the last registration of that type.
            services.AddSingleton<ClientServiceProvider>(sp =>
            {
                // sp here is the caller's root provider. It is passed as parentServices so inner
                // factories can reach IHttpClientFactory and the application's serializers.
                ConfigureClient(sp, clientServices, strategy);
                // The built inner provider is wrapped rather than returned directly, so the
                // caller's container owns it as a disposable singleton and disposes it when the
                // caller's container is disposed.
                return new ClientServiceProvider(clientServices.BuildServiceProvider());
            });
            // The store accessor is created in the caller's container itself, not forwarded, so
            // resolving it does not force the inner provider to be built.
            services.AddSingleton<Melnotro.PlatformAPIClient.State.PlatformAPIClientStoreAccessor>(sp => new Melnotro.PlatformAPIClient.State.PlatformAPIClientStoreAccessor());
            // Each forwarding registration fetches the instance from the inner provider, so the
            // application and the client's internals share one instance per operation. The
            // operation interfaces such as ICreateSdmVersionMutation are registered in this file
            // only in the inner container, not here.
            services.AddSingleton<Melnotro.PlatformAPIClient.CreateSdmVersionMutation>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.CreateSdmVersionMutation>());
            services.AddSingleton<Melnotro.PlatformAPIClient.DesPartSearchQuery>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.DesPartSearchQuery>());
            services.AddSingleton<Melnotro.PlatformAPIClient.GetExactSdmVersionQuery>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.GetExactSdmVersionQuery>());
            services.AddSingleton<Melnotro.PlatformAPIClient.GetSolutionsQuery>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.GetSolutionsQuery>());
            services.AddSingleton<Melnotro.PlatformAPIClient.LatestSdmVersionQuery>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.LatestSdmVersionQuery>());
            services.AddSingleton<Melnotro.PlatformAPIClient.SolSolutionsQuery>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.SolSolutionsQuery>());
            services.AddSingleton<Melnotro.PlatformAPIClient.SolSolutionsByPageQuery>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.SolSolutionsByPageQuery>());
            services.AddSingleton<Melnotro.PlatformAPIClient.SupRefDesignByIdQuery>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.SupRefDesignByIdQuery>());
            // The concrete client and its interface both forward to the inner provider. There
            // IPlatformAPI maps to the PlatformAPI singleton, so both lookups yield the same
            // object.
            services.AddSingleton<Melnotro.PlatformAPIClient.PlatformAPI>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.PlatformAPI>());
            services.AddSingleton<Melnotro.PlatformAPIClient.IPlatformAPI>(sp => sp.GetRequiredService<ClientServiceProvider>().GetRequiredService<Melnotro.PlatformAPIClient.IPlatformAPI>());

            // The name "PlatformAPI" matches the named HttpClient requested in ConfigureClient.
            // The builder receives the caller's collection and the not-yet-filled inner
            // collection.
            return new global::StrawberryShake.ClientBuilder<Melnotro.PlatformAPIClient.State.PlatformAPIClientStoreAccessor>(
                "PlatformAPI",
                services,
                clientServices);
        }

        /// <summary>
        /// Fills the inner collection and returns it. parentServices is the application's root
        /// provider, read only inside factories. Order matters wherever one service type is added
        /// more than once: a single lookup returns the last entry, while an IEnumerable lookup
        /// returns all of them in registration order.
        /// </summary>
        private static IServiceCollection ConfigureClient(IServiceProvider parentServices, ServiceCollection services, global::StrawberryShake.ExecutionStrategy strategy = global::StrawberryShake.ExecutionStrategy.NetworkOnly)
        {
            services
                .AddSingleton<global::StrawberryShake.Transport.Http.IHttpConnection>(sp =>
                {
                    // Resolved from the parent when the connection singleton is first created.
                    // GetRequiredService throws if the application never registered
                    // IHttpClientFactory, for example through AddHttpClient.
                    var clientFactory = parentServices.GetRequiredService<global::System.Net.Http.IHttpClientFactory>();
                    // The connection gets a delegate rather than a client, so a fresh HttpClient
                    // is requested from the factory each time the delegate is invoked, and the
                    // factory keeps control of handler lifetimes.
                    return new global::StrawberryShake.Transport.Http.HttpConnection(() =>
                    {
                        // Named lookup: base address, headers and handlers configured in the
                        // parent for the name "PlatformAPI" apply to this client. For a name with
                        // no configuration the factory returns a default client.
                        return clientFactory.CreateClient("PlatformAPI");
                    });
                });
            // Each serializer is a separate ISerializer entry, so all of them, the custom
            // DesProjectTypeSerializer included, are gathered through the IEnumerable<ISerializer>
            // lookup in the resolver factory below.
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, Melnotro.PlatformAPIClient.DesProjectTypeSerializer>();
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

            // A second UrlSerializer, given the type name "URL" through its constructor, is added
            // as a ready-made instance next to the parameterless one above. Both appear in the
            // enumerated serializers.
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer>(new global::StrawberryShake.Serialization.UrlSerializer("URL"));

            services.AddSingleton<global::StrawberryShake.Serialization.ISerializerResolver>(
                sp =>
                {
                    // The application's serializers go into the list first and the inner ones
                    // after. If the application registered none, the IEnumerable lookup yields an
                    // empty sequence rather than throwing, and the list holds only the inner
                    // entries.
                    var serializers = new global::System.Collections.Generic.List<global::StrawberryShake.Serialization.ISerializer>(parentServices.GetRequiredService<global::System.Collections.Generic.IEnumerable<global::StrawberryShake.Serialization.ISerializer>>());
                    // Appends every ISerializer in the inner collection: those added above plus
                    // any added to clientServices before the provider was built.
                    serializers.AddRange(sp.GetRequiredService<global::System.Collections.Generic.IEnumerable<global::StrawberryShake.Serialization.ISerializer>>());
                    // Created once, as a singleton, on first lookup, so the combined list is fixed
                    // from then on.
                    return new global::StrawberryShake.Serialization.SerializerResolver(serializers);
                });

            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ICreateSdmVersionResult>, Melnotro.PlatformAPIClient.State.CreateSdmVersionResultFactory>();
            // Forwards the untyped factory key to the typed singleton, so both keys yield one
            // instance. This untyped entry is repeated for every operation, so enumerating
            // IOperationResultDataFactory returns one factory per operation in registration order,
            // and a single lookup returns the last one.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ICreateSdmVersionResult>>());
            // The mutation object doubles as a request factory. Like the entry above, one
            // IOperationRequestFactory is added per operation, each forwarding to that operation's
            // interface.
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.ICreateSdmVersionMutation>());
            // Builds the typed result from the JSON document. It is not injected into the
            // executor; the executor resolves it through the delegate below.
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.ICreateSdmVersionResult>, Melnotro.PlatformAPIClient.State.CreateSdmVersionBuilder>();
            // The executor shares the single HTTP connection. The builder and patcher are passed
            // as delegates, so they are resolved from the inner provider when the executor calls
            // them rather than when it is constructed, and registrations later in this method,
            // such as the patcher on the next line, are in place by then.
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.ICreateSdmVersionResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ICreateSdmVersionResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ICreateSdmVersionResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            // This exact patcher registration is repeated in every operation block. The entries
            // are identical, so a single lookup returns a JsonResultPatcher whichever one is last.
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            // The concrete mutation is the singleton and the interface forwards to it. The
            // concrete type, the interface and the request-factory entry therefore all reach one
            // object.
            services.AddSingleton<Melnotro.PlatformAPIClient.CreateSdmVersionMutation>();
            services.AddSingleton<Melnotro.PlatformAPIClient.ICreateSdmVersionMutation>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.CreateSdmVersionMutation>());
            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.IDesPartSearchResult>, Melnotro.PlatformAPIClient.State.DesPartSearchResultFactory>();
            // Same sequence as the mutation block, for the part search query: typed factory,
            // untyped forward, request factory, builder, storeless executor, patcher, then the
            // query singleton and its interface.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.IDesPartSearchResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.IDesPartSearchQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.IDesPartSearchResult>, Melnotro.PlatformAPIClient.State.DesPartSearchBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.IDesPartSearchResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.IDesPartSearchResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.IDesPartSearchResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            services.AddSingleton<Melnotro.PlatformAPIClient.DesPartSearchQuery>();
            services.AddSingleton<Melnotro.PlatformAPIClient.IDesPartSearchQuery>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.DesPartSearchQuery>());
            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.IGetExactSdmVersionResult>, Melnotro.PlatformAPIClient.State.GetExactSdmVersionResultFactory>();
            // Exact-version query block. Its executor takes the same IHttpConnection singleton as
            // every other operation, so all requests go through the one "PlatformAPI" named
            // client.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.IGetExactSdmVersionResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.IGetExactSdmVersionQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.IGetExactSdmVersionResult>, Melnotro.PlatformAPIClient.State.GetExactSdmVersionBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.IGetExactSdmVersionResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.IGetExactSdmVersionResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.IGetExactSdmVersionResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            services.AddSingleton<Melnotro.PlatformAPIClient.GetExactSdmVersionQuery>();
            services.AddSingleton<Melnotro.PlatformAPIClient.IGetExactSdmVersionQuery>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.GetExactSdmVersionQuery>());
            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.IGetSolutionsResult>, Melnotro.PlatformAPIClient.State.GetSolutionsResultFactory>();
            // Solutions query block. The untyped factory and request-factory entries add one more
            // item each to their enumerations.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.IGetSolutionsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.IGetSolutionsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.IGetSolutionsResult>, Melnotro.PlatformAPIClient.State.GetSolutionsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.IGetSolutionsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.IGetSolutionsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.IGetSolutionsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            services.AddSingleton<Melnotro.PlatformAPIClient.GetSolutionsQuery>();
            services.AddSingleton<Melnotro.PlatformAPIClient.IGetSolutionsQuery>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.GetSolutionsQuery>());
            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ILatestSdmVersionResult>, Melnotro.PlatformAPIClient.State.LatestSdmVersionResultFactory>();
            // Latest-version query block. Its builder and patcher are fetched by the executor's
            // delegates only when a result is processed.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ILatestSdmVersionResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.ILatestSdmVersionQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.ILatestSdmVersionResult>, Melnotro.PlatformAPIClient.State.LatestSdmVersionBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.ILatestSdmVersionResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ILatestSdmVersionResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ILatestSdmVersionResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            services.AddSingleton<Melnotro.PlatformAPIClient.LatestSdmVersionQuery>();
            services.AddSingleton<Melnotro.PlatformAPIClient.ILatestSdmVersionQuery>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.LatestSdmVersionQuery>());
            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ISolSolutionsResult>, Melnotro.PlatformAPIClient.State.SolSolutionsResultFactory>();
            // SolSolutions query block. Its result type differs from the paged variant below, so
            // the two keep separate factories, builders and executors.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ISolSolutionsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.ISolSolutionsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.ISolSolutionsResult>, Melnotro.PlatformAPIClient.State.SolSolutionsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.ISolSolutionsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ISolSolutionsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ISolSolutionsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            services.AddSingleton<Melnotro.PlatformAPIClient.SolSolutionsQuery>();
            services.AddSingleton<Melnotro.PlatformAPIClient.ISolSolutionsQuery>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.SolSolutionsQuery>());
            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>, Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultFactory>();
            // Paged solutions query block. The typed keys use ISolSolutionsByPageResult, so its
            // executor never receives the builder of the unpaged query.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.ISolSolutionsByPageQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>, Melnotro.PlatformAPIClient.State.SolSolutionsByPageBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            services.AddSingleton<Melnotro.PlatformAPIClient.SolSolutionsByPageQuery>();
            services.AddSingleton<Melnotro.PlatformAPIClient.ISolSolutionsByPageQuery>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.SolSolutionsByPageQuery>());
            // register services
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>, Melnotro.PlatformAPIClient.State.SupRefDesignByIdResultFactory>();
            // Reference-design-by-id query block, the last operation. Its untyped factory and
            // request-factory entries are therefore the ones a single lookup of those keys
            // returns.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<JsonDocument, Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>, Melnotro.PlatformAPIClient.State.SupRefDesignByIdBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()
                ));
            services.AddSingleton<global::StrawberryShake.IResultPatcher<JsonDocument>, StrawberryShake.Json.JsonResultPatcher>();

            services.AddSingleton<Melnotro.PlatformAPIClient.SupRefDesignByIdQuery>();
            services.AddSingleton<Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.SupRefDesignByIdQuery>());

            // Registered after every operation. Any constructor dependencies it has are resolved
            // from this inner provider, where each operation's concrete type and interface are
            // available.
            services.AddSingleton<Melnotro.PlatformAPIClient.PlatformAPI>();
            services.AddSingleton<Melnotro.PlatformAPIClient.IPlatformAPI>(
                sp => sp.GetRequiredService<Melnotro.PlatformAPIClient.PlatformAPI>());
            // Returned for chaining. AddPlatformAPI ignores the return value and builds from
            // clientServices, the same collection.
            return services;
        }

        /// <summary>
        /// Wraps the inner provider under a private type. The caller's container holds it under a
        /// key that code outside this class cannot name, and disposing the caller's container
        /// reaches the inner one.
        /// </summary>
        private sealed class ClientServiceProvider
            : IServiceProvider
            , IDisposable
        {
            private readonly IServiceProvider _provider;

            public ClientServiceProvider(IServiceProvider provider)
            {
                _provider = provider;
            }

            /// <summary>
            /// Plain delegation. It returns null for types the inner provider does not know, and
            /// the GetRequiredService calls in AddPlatformAPI turn that null into an exception.
            /// </summary>
            public object GetService(Type serviceType) => _provider.GetService(serviceType);

            public void Dispose()
            {
                // The provider made by BuildServiceProvider is disposable, so disposing the
                // wrapper disposes the inner singletons, such as the HTTP connection. A provider
                // that is not disposable is left alone.
                if (_provider is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
