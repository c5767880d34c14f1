/*
 * Coordinates subcircuit lookups for schematic components by passing count and info queries to a
 * registry and component refreshes to a status updater, both built around this manager. Initialize
 * starts the design reuse server module and registers a listener with it. When the server reports
 * reuse items added, updated or deleted, the registry is reloaded in server-only mode and
 * component statuses are refreshed. Registry reloads do nothing until Initialize has obtained a
 * service.
 */
using System;
using System.IO;
using Melnotro.Edp.Classes.Subcircuit;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Subcircuit;
using Melnotro.Sch.Core.Subcircuit.Project.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces;
using NLog;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using Rt_DesignReuse.Interfaces;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Utils;

public class SubcircuitManager : ISubcircuitManager, IDisposable
{
    private readonly SubcircuitStatusUpdater statusUpdater;
    /// <summary>
    /// Stays null when no client is registered or the server module yields no service; LoadService
    /// fills it at most once.
    /// </summary>
    private IDesignReuseService designReuseService;
    private SubcircuitRegistry subcircuitRegistry;
    /// <summary>
    /// Subscribed here and handed to the service in LoadService, so server notices reach the two
    /// handlers below.
    /// </summary>
    private ReuseItemsChangeListener listener;
    /// <summary>
    /// The handlers are wired before any service exists, so no notice can arrive unhandled once
    /// LoadService registers the listener.
    /// </summary>
    public SubcircuitManager()
    {
        subcircuitRegistry = new SubcircuitRegistry(this);
        statusUpdater = new SubcircuitStatusUpdater(this);
        listener = new ReuseItemsChangeListener();
        listener.ServerReuseItemsAddedOrUpdated += OnServerReuseItemsAddedOrUpdated;
        listener.ServerReuseItemsDeleted += OnServerReuseItemsDeleted;
    }

    /// <summary>
    /// Detaches both handlers so later listener events no longer reach this manager, then disposes
    /// the status updater.
    /// </summary>
    public void Dispose()
    {
        listener.ServerReuseItemsAddedOrUpdated -= OnServerReuseItemsAddedOrUpdated;
        listener.ServerReuseItemsDeleted -= OnServerReuseItemsDeleted;

        statusUpdater.Dispose();
    }

    /// <summary>
    /// Repeated calls return early once a service is held.
    /// </summary>
    public void Initialize()
    {
        LoadService();
    }

    /// <summary>
    /// Skips components that are not subcircuit capable or lack any of the vault, item and revision
    /// GUIDs, since the registry count is updated by those three.
    /// </summary>
    public void UpdateSubcircuitsCount(ISchComponent component)
    {
        if (!component.IsSubcircuitCapable())
        {
            return;
        }

        string componentVaultGUID = component.GetState_VaultGUID();
        string componentItemGUID = component.GetState_ItemGUID();
        string componentRevisionGUID = component.GetState_RevisionGUID();

        if (string.IsNullOrEmpty(componentVaultGUID) || string.IsNullOrEmpty(componentItemGUID) ||
            string.IsNullOrEmpty(componentRevisionGUID))
        {
            return;
        }

        UpdateSubcircuitsCount(componentVaultGUID, componentItemGUID, componentRevisionGUID);
    }

    public void UpdateSubcircuitsCount(string componentVaultGUID, string componentItemGUID, string componentRevisionGUID)
    {
        subcircuitRegistry.UpdateSubcircuitInfoCount(componentVaultGUID, componentItemGUID, componentRevisionGUID);
    }

    /// <summary>
    /// Runs as async void, so the caller cannot await it; the callback fires only after the
    /// registry update for this component completes. If any of the three GUIDs is empty it returns
    /// without calling the callback, while an empty design item id is still passed on.
    /// </summary>
    public async void UpdateProjectSubcircuits(ISchComponent component, TActionBoolFunc action)
    {
        string componentVaultGUID = component.GetState_VaultGUID();
        string componentItemGUID = component.GetState_ItemGUID();
        string componentRevisionGUID = component.GetState_RevisionGUID();
        string componentDesignItemId = component.GetState_DesignItemId();

        if (string.IsNullOrEmpty(componentVaultGUID) || string.IsNullOrEmpty(componentItemGUID) ||
            string.IsNullOrEmpty(componentRevisionGUID))
        {
            return;
        }
        await subcircuitRegistry.UpdateProjectSubcircuitsForComponent(componentVaultGUID, componentItemGUID,
            componentRevisionGUID, componentDesignItemId);

        action();
    }

    /// <summary>
    /// Logs the arguments at debug level, then returns the registry's count; queryIfNeeded is
    /// forwarded unchanged.
    /// </summary>
    public int GetSubcircuitsCount(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid,
        bool queryIfNeeded = true)
    {
        Logger.Debug($"SubcircuitManager.GetSubcircuitsCount" +
                     $"({componentVaultGuid}, {componentItemGuid}, {componentRevisionGuid}, {queryIfNeeded}) starting...");
        return subcircuitRegistry.GetSubcircuitInfoCount(componentVaultGuid, componentItemGuid, componentRevisionGuid,
            queryIfNeeded);
    }

    public ISubcircuitInfo GetSubcircuit(string componentVaultGuid, string componentItemGuid,
        string componentRevisionGuid, int index)
    {
        return subcircuitRegistry.GetSubcircuitInfo(componentVaultGuid, componentRevisionGuid, index);
    }

    /// <summary>
    /// Only project subcircuits are rebuilt: a new info keeps the name, project GUID, description
    /// and max depth but gets the cached file path for the requested depth. Any other info is
    /// returned as the same instance.
    /// </summary>
    public ISubcircuitInfo GetSubcircuitWithDepth(ISubcircuitInfo subcircuitInfo, int extractionDepth)
    {
        switch (subcircuitInfo)
        {
            case IProjectSubcircuitInfo projectSubcircuitInfo:
            {
                SubcircuitDocumentCachePathBuilder pathBuilder = new SubcircuitDocumentCachePathBuilder();
                string filePath = pathBuilder.GetSubcircuitFilePath(projectSubcircuitInfo.GetFilePath(), string.Empty, extractionDepth);
                return ProjectSubcircuitInfo.Create(
                    projectSubcircuitInfo.GetName(),
                    projectSubcircuitInfo.GetProjectGUID(),
                    filePath,
                    projectSubcircuitInfo.GetDescription(),
                    projectSubcircuitInfo.GetMaxDepth());
            }
            default:
                return subcircuitInfo;
        }
    }

    /// <summary>
    /// Null or non-capable components are ignored; others are refreshed right away through the
    /// status updater.
    /// </summary>
    public void UpdateComponentSubcircuitInfo(ISchComponent component)
    {
        if (component == null || !component.IsSubcircuitCapable())
        {
            return;
        }

        statusUpdater.UpdateComponent(component);
    }

    /// <summary>
    /// Resolves the client from the IoC container if one is registered, starts the design reuse
    /// server and fetches its service. A null module or service leaves designReuseService null, so
    /// a later call tries again.
    /// </summary>
    private void LoadService()
    {
        if (designReuseService is not null)
        {
            return;
        }

        IClient client = IoCProvider.ResolveOptional<IClient>();
        if (client is null)
        {
            return;
        }

        client.StartServer("DesignReuse");
        IDesignReuseServerModule designReuseServerModule = client.GetServerModuleByName("DesignReuse") as IDesignReuseServerModule;
        designReuseService = designReuseServerModule?.GetDesignReuseService();
        // The listener is registered before Initialize, so notices raised while the service
        // initializes can already reach it.
        designReuseService?.RegisterListener(listener);
        designReuseService?.Initialize();
    }

    /// <summary>
    /// Reads all reuse items from the service and has a registry loader apply them to the shared
    /// registry with the given mode and force flag.
    /// </summary>
    private void BuildSubcircuitRegistry(bool force = false, UpdateMode mode = UpdateMode.Full)
    {
        if (designReuseService == null)
        {
            return;
        }
        ISafeInterfaceList reuseItems = designReuseService.GetReuseItems();

        SubcircuitRegistryLoader.Create(subcircuitRegistry).Load(reuseItems, mode, force);
    }

    /// <summary>
    /// Both server handlers ignore which GUIDs changed: they force a server-only reload of the
    /// registry, then ask the status updater to refresh components.
    /// </summary>
    private void OnServerReuseItemsAddedOrUpdated(object sender, string[] itemGuids)
    {
        BuildSubcircuitRegistry(true, UpdateMode.ServerOnly);
        UpdateSubcircuitStatusForComponents();
    }

    private void OnServerReuseItemsDeleted(object sender, string[] itemGuids)
    {
        BuildSubcircuitRegistry(true, UpdateMode.ServerOnly);
        UpdateSubcircuitStatusForComponents();
    }

    private void UpdateSubcircuitStatusForComponents()
    {
        statusUpdater.Update();
    }
    
    /// <summary>
    /// Delegates to the status updater to refresh the component with these GUIDs in the current
    /// document.
    /// </summary>
    public void Update(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid)
    {
        statusUpdater.UpdateComponentInCurrentDocument(componentVaultGuid, componentItemGuid, componentRevisionGuid);
    }

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
}
