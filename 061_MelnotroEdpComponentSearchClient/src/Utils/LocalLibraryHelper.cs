/*
 * Bridges local integrated-library types to the component-search model. ConvertType maps a library
 * kind to a search-source category. CreateComponentInfo then uses that category to pick which
 * component-info class wraps a library component. GetDataReader supplies the reader from the
 * integrated library server, if one is loaded.
 */
namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

#pragma warning disable SA1615

using System;

using Melnotro.Edp.ComponentSearch.Interfaces;

using IntegratedLibrary;

using RT_IntegratedLibrary;

using IServiceSupplier = Melnotro.Edp.Interfaces.IServiceSupplier;

internal static class LocalLibraryHelper
{
    /// <summary>
    /// The four simulation kinds collapse into one Simulation category. Any kind not listed,
    /// including ones added to TLibraryType later, becomes Unknown.
    /// </summary>
    internal static SearchSourceType ConvertType(TLibraryType kind)
    {
        switch (kind)
        {
            case TLibraryType.ltDatabase:
                return SearchSourceType.StorageDatabaseLibrary;
            case TLibraryType.ltDatafile:
                return SearchSourceType.StorageDatafileLibrary;
            case TLibraryType.ltIntegrated:
                return SearchSourceType.Schematic;
            case TLibraryType.ltSourced:
                return SearchSourceType.Pcb;
            case TLibraryType.ltSimulation:
            case TLibraryType.ltMixedSim:
            case TLibraryType.ltMixedSim24:
            case TLibraryType.ltMixedSimNetlist:
                return SearchSourceType.Simulation;
            default:
                return SearchSourceType.Unknown;
        }
    }

    /// <summary>
    /// Covers exactly the five categories ConvertType can produce besides Unknown. Details whose
    /// Type is Unknown, or any other value, throw ArgumentException rather than returning null.
    /// </summary>
    internal static IComponentInfo CreateComponentInfo(
        LibraryRelatedDetails libraryDetails,
        ILibraryComponentData componentData) => libraryDetails.Type switch
        {
            SearchSourceType.StorageDatabaseLibrary => new DatabaseComponentInfo(libraryDetails, componentData),
            SearchSourceType.StorageDatafileLibrary => new DatafileComponentInfo(libraryDetails, componentData),
            SearchSourceType.Schematic => new IntegratedComponentInfo(libraryDetails, componentData),
            SearchSourceType.Pcb => new SourceComponentInfo(libraryDetails, componentData),
            SearchSourceType.Simulation => new SimulationComponentInfo(libraryDetails, componentData),
            _ => throw new ArgumentException($"Invalid component type {libraryDetails.Type}")
        };

    /// <summary>
    /// The null-conditional yields null when no integrated library server is available, so callers
    /// must check the result.
    /// </summary>
    internal static ILibraryDataReader GetDataReader() => GlobalVars.IntegratedLibraryServer?.GetDataReader();
}
