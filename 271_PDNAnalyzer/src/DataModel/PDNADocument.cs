/*
 * Holds everything one analysis document carries: networks, available nets, components, layers,
 * voltage regulators, the settings objects and the simulation results, plus the PCB board and
 * lists of written vias and pins. Available nets are kept twice, as an ordered list and as a map
 * keyed by name that ignores case. The add and remove methods update both together, so lookups and
 * enumeration agree. Initialize and SetDocumentFileName derive the file and display names from a
 * path, and ResetData and ClearSimulationData assign fresh settings and result objects rather than
 * emptying the old ones.
 */
using System.Linq;
using System.IO;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.DataModel.Objects;
using IPDNADocument = PDNAnalyzer.Contracts.DataModel.IPDNADocument;

namespace PDNAnalyzer.DataModel;

/// <inheritdoc />
internal class PDNADocument : IPDNADocument
{
    private readonly IList<INetworkDataModel> networks = new List<INetworkDataModel>();
    private readonly List<INetDataModel> availableNets = [];
    /// <summary>
    /// Names are compared without regard to case, so VCC and vcc map to one entry.
    /// </summary>
    private readonly Dictionary<string, INetDataModel> availableNetsMap = new(StringComparer.InvariantCultureIgnoreCase);
    private readonly IList<IComponentDataModel> components = new List<IComponentDataModel>();
    private readonly IList<ILayerDataModel> layers = new List<ILayerDataModel>();
    private readonly IList<IVoltageRegulatorDataModel> voltageRegulators = new List<IVoltageRegulatorDataModel>();

    /// <inheritdoc />
    public string DocumentFileName { get; internal set; } = string.Empty;

    /// <inheritdoc />
    public string DocumentName { get; internal set; } = string.Empty;

    /// <inheritdoc />
    public string BoardFileName { get; internal set; } = string.Empty;
    public IList<RT_PCB.IPCB_Primitive> WrittenVias { get; } = new List<RT_PCB.IPCB_Primitive>();
    public IList<RT_PCB.IPCB_Pad> WrittenPins { get; } = new List<RT_PCB.IPCB_Pad>();

    /// <summary>
    /// Every settings and results property starts as a new default object, so none of them is null
    /// on a new document; Id is a new GUID string.
    /// </summary>
    public PDNADocument()
    {
        Id = Guid.NewGuid().ToString();
        SimulationSettings = new SimulationSettings();
        VisualisationSettings = new VisualisationSettings();
        SimulationResults = new SimulationResultsDataModel();
        ExportReportSettings = new ExportReportSettings();
        AutoRecognitionSettings = new AutoRecognitionSettings();
    }

    /// <inheritdoc />
    public string Id { get; internal set; }

    /// <inheritdoc/>
    public bool IsReadOnly { get; set; }

    public RT_PCB.IPCB_Board PcbBoard { get; internal set; }

    /// <inheritdoc />
    public string WorkingDirectory { get; set; }

    /// <inheritdoc />
    IEnumerable<INetworkDataModel> IPDNADocument.Networks => networks;

    /// <inheritdoc cref="IPDNADocument.Networks" />
    public IList<INetworkDataModel> Networks => networks;

    /// <inheritdoc />
    IEnumerable<INetDataModel> IPDNADocument.AvailableNets => availableNets;

    /// <inheritdoc />
    public IReadOnlyList<INetDataModel> AvailableNets => availableNets;

    /// <inheritdoc />
    public IReadOnlyDictionary<string, INetDataModel> AvailableNetsMap => availableNetsMap;

    /// <inheritdoc />
    IEnumerable<IComponentDataModel> IPDNADocument.Components => components;

    /// <inheritdoc cref="IPDNADocument.Components" />
    public IList<IComponentDataModel> Components => components;

    /// <inheritdoc />
    IEnumerable<ILayerDataModel> IPDNADocument.Layers => layers;

    /// <inheritdoc cref="IPDNADocument.Layers" />
    public IList<ILayerDataModel> Layers => layers;

    /// <inheritdoc />
    IEnumerable<IVoltageRegulatorDataModel> IPDNADocument.VoltageRegulators => voltageRegulators;

    /// <inheritdoc cref="IPDNADocument.VoltageRegulators" />
    public IList<IVoltageRegulatorDataModel> VoltageRegulators => voltageRegulators;

    /// <inheritdoc />
    public ISimulationSettings SimulationSettings { get; internal set; }

    /// <inheritdoc />
    public PDNAnalyzer.Contracts.DataModel.Setting.SimulationCriteria SimulationCriteria { get; } = new PDNAnalyzer.Contracts.DataModel.Setting.SimulationCriteria();

    /// <inheritdoc />
    public Contracts.DataModel.Interfaces.Objects.IVisualisationSettings VisualisationSettings { get; internal set; }

    /// <inheritdoc />
    public Contracts.DataModel.Interfaces.Objects.IExportReportSettings ExportReportSettings { get; }

    /// <inheritdoc />
    public ISimulationResultsDataModel SimulationResults { get; internal set; }

    /// <inheritdoc />
    public IAutoRecognitionSettings AutoRecognitionSettings { get; internal set; }

    #region Public

    /// <inheritdoc />
    public void SetVisualisationSettings(Contracts.DataModel.Interfaces.Objects.IVisualisationSettings visualisationSettings)
    {
        VisualisationSettings = visualisationSettings;
    }

    public void Initialize(string boardFileName)
    {
        BoardFileName = boardFileName;
        // Example: a board path ending in Board.PcbDoc yields Board.pdnaK, and a null or empty
        // path yields just .pdnaK.
        string boardName = string.IsNullOrEmpty(BoardFileName) ? string.Empty : Path.GetFileNameWithoutExtension(BoardFileName);
        DocumentFileName = boardName + ".pdnaK";
        DocumentName = string.Format(Properties.Resources.PDNAFromOtherSourceDoc, boardName);
    }

    public void SetDocumentFileName(string fileName)
    {
        DocumentFileName = fileName;
        // Unlike Initialize, the given file name is stored as it is; only the display name is
        // built from it, without its extension.
        DocumentName = string.Format(Properties.Resources.PDNAFromOtherSourceDoc, Path.GetFileNameWithoutExtension(fileName));
    }

    /// <inheritdoc />
    public void AddAvailableNet(INetDataModel net)
    {
        // Duplicates are judged by name in the case-insensitive map, so the first net with a given
        // name is kept and later ones are ignored.
        if (!availableNetsMap.ContainsKey(net.Name))
        {
            availableNets.Add(net);
            availableNetsMap.Add(net.Name, net);
        }
    }

    /// <inheritdoc />
    public void RemoveAvailableNet(INetDataModel net)
    {
        // The map entry is found by name, but the list removal uses the passed instance; the list
        // is changed only when the name was present in the map.
        if (availableNetsMap.Remove(net.Name))
        {
            availableNets.Remove(net);
        }
    }

    /// <inheritdoc />
    public void AddAvailableNetRange(IEnumerable<INetDataModel> nets)
    {
        foreach (var net in nets)
        {
            AddAvailableNet(net);
        }
    }

    /// <inheritdoc />
    public void RemoveAvailableNetRange(IEnumerable<INetDataModel> nets)
    {
        foreach (var net in nets)
        {
            RemoveAvailableNet(net);
        }
    }

    /// <inheritdoc />
    public void ClearAvailableNets()
    {
        availableNets.Clear();
        availableNetsMap.Clear();
    }

    /// <inheritdoc />
    public void ResetData()
    {
        // Components, available nets, SimulationCriteria and ExportReportSettings are left as they
        // are; the settings objects are replaced, so references taken before the reset keep the
        // old values.
        Networks.Clear();
        VoltageRegulators.Clear();
        Layers.Clear();
        ClearSimulationData();

        SimulationSettings = new SimulationSettings();
        AutoRecognitionSettings = new AutoRecognitionSettings();
        VisualisationSettings = new VisualisationSettings();
    }

    /// <inheritdoc />
    public void ClearSimulationData()
    {
        // A new results object is assigned, so anyone holding the previous one still sees the old
        // results.
        SimulationResults = new SimulationResultsDataModel();
    }

    /// <inheritdoc />
    public bool HasSimulationResults()
    {
        // True only when a results object exists and its NetworksResult has at least one entry.
        return SimulationResults is not null && SimulationResults.NetworksResult.Any();
    }

    /// <inheritdoc />
    public ILayerDataModel GetLayerByOdbName(string layerName)
    {
        // Layers are checked in list order, and the first one whose OdbName or NameByPartition
        // matches the name, ignoring case, is returned; null entries are skipped, and null means
        // no match.
        foreach (ILayerDataModel layer in Layers)
        {
            if (layer is null) continue;

            if (layer.OdbName.Equals(layerName, StringComparison.InvariantCultureIgnoreCase)) return layer;

            if (layer.NameByPartition is not null &&
                layer.NameByPartition.Equals(layerName, StringComparison.InvariantCultureIgnoreCase)) return layer;
        }

        return null;
    }

    /// <inheritdoc />
    public int GetNetIdByName(string netName)
    {
        // The id is the name's position among the distinct net names of all networks, found with
        // IndexOf's default case-sensitive comparison; a null name or a name that is not present
        // gives -1.
        return netName is null ? -1 : Networks.GetNetsNames().Distinct().ToList().IndexOf(netName);
    }

    #endregion
}
