/*
 * Carries the details of a component chosen for placement. The base class stores the start time,
 * component GUID, chosen symbol and its part index, and chosen footprint. Subclasses add data for
 * a local library, a server component or a server model. DragAndDropDetails bundles two native
 * handles with previews that are still loading, held as tasks the consumer awaits. Every property
 * is read-only and set once in a constructor.
 */
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.Search.Common.Interfaces;

public class PlacementInfo
{
    public PlacementInfo(string componentGuid, SchPreview selectedSymbol, int symbolPartIndex, PcbPreview selectedFootprint, DateTime startTime)
    {
        StartTime = startTime;
        ComponentGuid = componentGuid;
        SelectedSymbol = selectedSymbol;
        SymbolPartIndex = symbolPartIndex;
        SelectedFootprint = selectedFootprint;
    }

    public DateTime StartTime { get; }

    public string ComponentGuid { get; }

    public SchPreview SelectedSymbol { get; }

    public PcbPreview SelectedFootprint { get; }

    public int SymbolPartIndex { get; }

    /// <summary>
    /// Null-conditional access: this is null when no footprint was selected.
    /// </summary>
    public string FootprintGuid => SelectedFootprint?.Guid;
}

/// <summary>
/// Adds the source library's GUID and a flag for whether the search was file based.
/// </summary>
public class LocalLibraryPlacementInfo : PlacementInfo
{
    public LocalLibraryPlacementInfo(string libraryGuid, string componentGuid, SchPreview selectedSymbol, int symbolPartIndex, PcbPreview selectedFootprint,
        bool fileBasedSearch, DateTime startTime)
        : base(componentGuid, selectedSymbol, symbolPartIndex, selectedFootprint, startTime)
    {
        LibraryGuid = libraryGuid;
        FileBasedSearch = fileBasedSearch;
    }

    public string LibraryGuid { get; }

    public bool FileBasedSearch { get; }
}

public class ServerPlacementInfo : PlacementInfo
{
    /// <summary>
    /// Parameter order differs from property names. componentHrid comes before componentGuid.
    /// itemRevision becomes ComponentRevision, itemRevisionLinks becomes ChildRevisionLinks,
    /// itemRevisions becomes ChildRevisions and folder becomes ConfigVisibilityFolder.
    /// </summary>
    public ServerPlacementInfo(string serverGuid, string serverName, string componentHrid, string componentGuid, string revisionGuid,
        SchPreview selectedSymbol, int symbolPartIndex, PcbPreview selectedFootprint, object itemRevision, IEnumerable<object> itemRevisionLinks,
        IEnumerable<object> itemRevisions, object folder, bool isOfflineMode, DateTime startTime)
        : base(componentGuid, selectedSymbol, symbolPartIndex, selectedFootprint, startTime)
    {
        ServerGuid = serverGuid;
        ServerName = serverName;
        RevisionGuid = revisionGuid;
        ComponentHrid = componentHrid;
        ComponentRevision = itemRevision;
        ChildRevisionLinks = itemRevisionLinks;
        ChildRevisions = itemRevisions;
        ConfigVisibilityFolder = folder;
        IsOfflineMode = isOfflineMode;
    }

    public bool IsOfflineMode { get; }

    public string ServerGuid { get; }

    public string ServerName { get; }

    public string RevisionGuid { get; }

    public string ComponentHrid { get; }

    public object ComponentRevision { get; }

    public object ConfigVisibilityFolder { get; }

    public IEnumerable<object> ChildRevisionLinks { get; }

    public IEnumerable<object> ChildRevisions { get; }
}

public class ServerModelPlacementInfo : PlacementInfo
{
    /// <summary>
    /// Passes null and 0 to the base constructor. For model placements ComponentGuid,
    /// SelectedSymbol, SelectedFootprint and FootprintGuid are therefore null, and SymbolPartIndex
    /// is 0. The model is identified only by ModelRevisionGuid, ModelRevision, ModelPreview and
    /// ModelKind.
    /// </summary>
    public ServerModelPlacementInfo(string serverGuid, string serverName, string modelRevisionGuid, object modelRevision, Preview modelPreview,
        bool isOfflineMode, string modelKind, DateTime startTime)
        : base(null, null, 0, null, startTime)
    {
        ServerGuid = serverGuid;
        ServerName = serverName;
        ModelRevisionGuid = modelRevisionGuid;
        ModelRevision = modelRevision;
        ModelPreview = modelPreview;
        IsOfflineMode = isOfflineMode;
        ModelKind = modelKind;
    }

    public string ServerGuid { get; }

    public string ServerName { get; }

    public string ModelRevisionGuid { get; }

    public object ModelRevision { get; }

    public Preview ModelPreview { get; }

    public bool IsOfflineMode { get; }

    public string ModelKind { get; }
}

public class DragAndDropDetails
{
    /// <summary>
    /// The handles are stored as given, and this class never releases them. Each preview and the
    /// part index arrive as tasks, so a consumer must await or inspect them before use.
    /// </summary>
    public DragAndDropDetails(IntPtr sourceElement, IntPtr dragImage, Task<SchPreview> schPreview, Task<int> symbolPartIndex, Task<PcbPreview> pcbPreview, Task<SimPreview> simPreview)
    {
        SourceElement = sourceElement;
        DragImage = dragImage;
        SchPreview = schPreview;
        SymbolPartIndex = symbolPartIndex;
        PcbPreview = pcbPreview;

        SimPreview  = simPreview;
    }

    public IntPtr SourceElement { get; }

    public IntPtr DragImage { get; }

    public Task<SchPreview> SchPreview { get; }

    public Task<int> SymbolPartIndex { get; }

    public Task<PcbPreview> PcbPreview { get; }

    public Task<SimPreview> SimPreview { get; }
    
}
