using Rt_AdvSim;
using Rt_Schematic;
using RT_Workspace;

namespace SimModel.Infrastructure;

/// <summary>
/// The schematic's simulation model cache as the host hands it out: the simulation support server's
/// ("SIM") cache manager (Rt_AdvSim.ISimModelCache, which part 312 implements). Without the server
/// no location is a cache library and no model is cached.
/// </summary>
public static class SimModelCacheImports
{
    private static ISimModelCache? Cache =>
        (DXP.GlobalVars.Client?.GetServerModuleByName("SIM") as ISimSupportServerModule)?.GetSimModelCacheManager();

    public static bool IsCacheLibrary(string location) => Cache?.IsCacheLibrary(location) ?? false;

    /// <summary>The cached text of a model ("location\name") of the document's cache; empty when none.</summary>
    public static string GetCachedModel(IDocument? document, string requestedModel)
    {
        string result = string.Empty;
        Cache?.GetCachedModel(document, requestedModel, ref result);
        return result ?? string.Empty;
    }

    public static void RemoveUnusedModels(ISch_Document document) => Cache?.RemoveUnusedModels(document);

    public static void UpdateCache(ISch_Implementation implementation) => Cache?.UpdateCache(implementation);
}
