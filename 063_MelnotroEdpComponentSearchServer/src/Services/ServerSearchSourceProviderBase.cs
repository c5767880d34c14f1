/*
 * Builds the two kinds of search source a provider can hold: a REST one and a vault one. Each
 * receives the dispatcher, server details, options and options manager stored by the constructor.
 * Each factory first assembles a lazy sequence of models search sources, one per model kind, and
 * passes it to the source's constructor. The REST sequence is empty for an offline connection that
 * is not a global library. Both sequences add a harness kind only when the connection reports the
 * harness feature.
 */
using System.Collections.Generic;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;
internal abstract class ServerSearchSourceProviderBase
{
    /// <summary>
    /// Subclasses test this feature name to choose between REST and vault sources and to decide
    /// whether a connection is saved.
    /// </summary>
    protected const string RestSearchSupportFeature = "RestSearchSupport";

    private readonly IUiDispatcher uiDispatcher;
    private readonly ServerRelatedDetails serverRelatedDetails;

    /// <summary>
    /// These fields are visible to subclasses. The dispatcher and server details stay private and
    /// reach sources only through the factories below.
    /// </summary>
    protected readonly IAfsConnectionsProvider ConnectionsProvider;
    protected readonly IGenericComponentsInternalService GenericComponentsInternalService;
    protected readonly IInternalOptions InternalOptions;
    protected readonly IComponentSearchOptionsManager ComponentSearchOptionsManager;

    public ServerSearchSourceProviderBase(
        IAfsConnectionsProvider afsConnectionsProvider,
        IInternalOptions internalOptions,
        IUiDispatcher dispatcher,
        ServerRelatedDetails serverRelatedDetails,
        IGenericComponentsInternalService genericComponentsInternalService,
        IComponentSearchOptionsManager componentSearchOptionsManager)
    {
        ConnectionsProvider = afsConnectionsProvider;
        InternalOptions = internalOptions;
        uiDispatcher = dispatcher;
        this.serverRelatedDetails = serverRelatedDetails;
        GenericComponentsInternalService = genericComponentsInternalService;
        ComponentSearchOptionsManager = componentSearchOptionsManager;
    }

    /// <summary>
    /// The models sequence comes from an iterator method, so its sources are created only when
    /// someone enumerates it. Each new enumeration creates them again.
    /// </summary>
    protected SearchServerRestSearchSource CreateRestSearchSource(IAfsConnectionInfo connectionInfo)
    {
        IEnumerable<IServerModelsSearchSource> modelsSearchSources = CreateRestModelsSearchSources(connectionInfo);
        return new SearchServerRestSearchSource(
            connectionInfo,
            uiDispatcher,
            serverRelatedDetails,
            InternalOptions,
            modelsSearchSources,
            ComponentSearchOptionsManager);
    }

    protected VaultServerSearchSource CreateSoapSearchSource(IAfsConnectionInfo connectionInfo)
    {
        IEnumerable<IServerModelsSearchSource> modelsSearchSources = CreateSoapModelsSearchSources(connectionInfo);
        return new VaultServerSearchSource(
            connectionInfo,
            uiDispatcher,
            serverRelatedDetails,
            InternalOptions,
            modelsSearchSources,
            ComponentSearchOptionsManager);
    }

    private IEnumerable<IServerModelsSearchSource> CreateRestModelsSearchSources(IAfsConnectionInfo connectionInfo)
    {
        // An offline connection that is not a global library gets no model sources. Offline global
        // libraries and all online connections get three or four.
        if (connectionInfo.IsOffline && (!connectionInfo.IsGlobalLibrary))
        {
            yield break;
        }

        yield return new ServerSearchRestModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.DatabaseModel);
        yield return new ServerSearchRestModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.Footprint);
        yield return new ServerSearchRestModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.Simulation);
        // Harness models are added as a fourth kind only when the connection reports the feature.
        if (connectionInfo.IsHarnessFeatureAvailable())
        {
            yield return new ServerSearchRestModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.Harness);
        }
    }

    /// <summary>
    /// Unlike the REST variant, this method does not check the offline state, so it always yields
    /// at least three sources.
    /// </summary>
    private IEnumerable<IServerModelsSearchSource> CreateSoapModelsSearchSources(IAfsConnectionInfo connectionInfo)
    {
        yield return new VaultServerModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.DatabaseModel);
        yield return new VaultServerModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.Footprint);
        yield return new VaultServerModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.Simulation);
        if (connectionInfo.IsHarnessFeatureAvailable())
        {
            yield return new VaultServerModelsSearchSource(connectionInfo, uiDispatcher, serverRelatedDetails, ModelKind.Harness);
        }
    }
}
