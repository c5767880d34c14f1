using System.Runtime.InteropServices;
using SimModel.Infrastructure;

namespace SimModel.Models;

/// <summary>
/// Lookups between quick-access model types, generic component names and their simulation model
/// names.
/// </summary>
public static class SimulationGenericsHandler
{
    /// <summary>
    /// Built once, on first use, from the engine's quick-access list.
    /// </summary>
    private static readonly Lazy<Dictionary<string, string>> compNamesByModelTypeNames = new(InitDictionary);
    /// <summary>
    /// Caches model names per component so the integrated library is queried once per name.
    /// </summary>
    private static readonly Dictionary<string, string> modelNamesByCompNames = new();
    
    /// <summary>
    /// Gets the quick access model type names.
    /// </summary>
    /// <returns>The quick access model type names.</returns>
    public static IEnumerable<string> GetQuickAccessModelTypes()
    {
        return compNamesByModelTypeNames.Value.Keys;
    }

    /// <summary>
    /// Finds the comp name by model type name.
    /// </summary>
    /// <param name="modelTypeName">Name model type name.</param>
    /// <returns>The simmodel component name if found, otherwise empty string.</returns>
    public static string GetGenericCompNameByModelTypeName(string modelTypeName)
    {
        if (compNamesByModelTypeNames.Value.TryGetValue(modelTypeName, out var name))
            return name;
        return string.Empty;
    }

    /// <summary>
    /// Finds the model name of the generic component by comp name.
    /// </summary>
    /// <param name="componentName">Name of the component.</param>
    /// <returns>Model name of the generic component about the specified comp name.</returns>
    public static string GetGenericSimModelNameByCompName(string componentName)
    {
        // Only found names are cached; misses query the library again on every call.
        if (modelNamesByCompNames.TryGetValue(componentName, out var modelName))
            return modelName;

        var integLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
        // Without a manager or a SIM model for the component, an empty string comes back and
        // nothing is cached.
        if (integLibraryManager == null ||
            integLibraryManager.ModelCount(componentName, "Simulation Generic Components.IntLib", "SIM") <= 0) 
            return string.Empty;
        
        modelName = integLibraryManager.ModelName(componentName, "Simulation Generic Components.IntLib", "SIM", 0);
        modelNamesByCompNames.Add(componentName, modelName);
        return modelName;
    }
    /// <summary>
    /// Finds the comp name by model name.
    /// </summary>
    /// <param name="modelName">Name of the model.</param>
    /// <returns>The simmodel component name if found, otherwise empty string.</returns>
    public static string GetCompNameByModelName(string modelName)
    {
        // May trigger library lookups for every quick-access component until one matches.
        foreach (var compName in compNamesByModelTypeNames.Value.Values)
        {
            if (string.Equals(GetGenericSimModelNameByCompName(compName), modelName, StringComparison.OrdinalIgnoreCase))
                return compName;
        }
        
        return string.Empty;
    }

    /// <summary>
    /// Finds the model type name of the generic component by comp name.
    /// </summary>
    /// <param name="componentName">Name of the component.</param>
    /// <returns>Model type name of the generic component about the specified comp name.</returns>
    public static string GetQuickAccessModelTypeByCompName(string componentName)
    {
        foreach (var typeName in compNamesByModelTypeNames.Value)
        {
            if (string.Equals(typeName.Value, componentName, StringComparison.OrdinalIgnoreCase))
                return typeName.Key;
        }
        
        return string.Empty;
    }

    /// <summary>
    /// Pairs the two parallel Unicode string arrays by index; empty strings are skipped and only
    /// the first entry for a repeated type name is kept.
    /// </summary>
    private static Dictionary<string, string> InitDictionary()
    {
        var map = new Dictionary<string, string>();
        SimDataEngineImports.GetQuickAccessModelList(out var typeNamesPtr, out var compNamesPtr, out var length);
        if(length == 0)
            return map;
        
        var typeNamePtrs = new nint[length];
        var compNamePtrs = new nint[length];
        Marshal.Copy(typeNamesPtr, typeNamePtrs, 0, typeNamePtrs.Length);
        Marshal.Copy(compNamesPtr, compNamePtrs, 0, compNamePtrs.Length);

        for (var i = 0; i < length; i++)
        {
            var key = Marshal.PtrToStringUni(typeNamePtrs[i]);
            var value = Marshal.PtrToStringUni(compNamePtrs[i]);
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value) && !map.ContainsKey(key))
            {
                map.Add(key, value);
            }
        }

        return map;
    }
}
