using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the document context model.
	/// </summary>
	public interface IPDNADocument
    {
        /// <summary>
        /// Мы делаем Initialize только в Model, потом заполняем DocumentName и Networks, при этом вызов document.Initialize itemFactory.CreateDocument.
        /// Initializes the specified board file name.
        /// </summary>
        /// <param name="boardFileName">Name of the board file.</param>
        void Initialize(string boardFileName);
        /// <summary>
        /// Устанавливает свойство DocumentFileName.
        /// </summary>
        /// <param name="path">The document file path.</param>
        void SetDocumentFileName(string path);

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets a value indicating whether the document is read only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets the filename of the document model or project.
        /// </summary>
        string DocumentFileName { get; }

        /// <summary>
        /// Gets the name of the document.
        /// </summary>
        string DocumentName { get; }

        /// <summary>
        ///  Gets filename board. В случае работы через конвертацию из IPCB_Board, свойство DocumentFileName заполняется из BoardFileName.
        /// </summary>
        string BoardFileName { get; }
        /// <summary>
        /// Return current PCB board using Document
        /// </summary>
        RT_PCB.IPCB_Board PcbBoard { get; }
        /// <summary>
        /// Gets the working directory where all waveforms and specifications will be saved.
        /// </summary>
        string WorkingDirectory { get; }

        /// <summary>
        /// Gets the networks from the document.
        /// </summary>
        IEnumerable<INetworkDataModel> Networks { get; }

        /// <summary>
        /// Gets the nets from the document.
        /// </summary>
        IEnumerable<INetDataModel> AvailableNets { get; }

        /// <summary>
        /// Gets the nets map from the document.
        /// </summary>
        IReadOnlyDictionary<string, INetDataModel> AvailableNetsMap { get; }

        /// <summary>
        /// Gets the components from the document.
        /// </summary>
        IEnumerable<IComponentDataModel> Components { get; }

        /// <summary>
        /// Gets the layers.
        /// </summary>
        IEnumerable<ILayerDataModel> Layers { get; }


        /// <summary>
        /// Gets the voltage регуляторы.
        /// </summary>
        IEnumerable<IVoltageRegulatorDataModel> VoltageRegulators { get; }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        ISimulationSettings SimulationSettings { get; }

        /// <summary>
        /// Gets the simulation criteria the full report lists.
        /// </summary>
        Setting.SimulationCriteria SimulationCriteria { get; }

        /// <summary>
        /// Gets the visualisation settings.
        /// </summary>
        IVisualisationSettings VisualisationSettings { get; }

        /// <summary>
        /// Gets the export report settings.
        /// </summary>
        IExportReportSettings ExportReportSettings { get; }

        /// <summary>
        /// Gets the simulation results.
        /// </summary>
        ISimulationResultsDataModel SimulationResults { get; }

        /// <summary>
        /// Gets the auto recognition settings.
        /// </summary>
        IAutoRecognitionSettings AutoRecognitionSettings { get; }

        /// <summary>
        /// Sets the visualisation settings.
        /// </summary>
        /// <param name="visualisationSettings">The visualization settings.</param>
        void SetVisualisationSettings(IVisualisationSettings visualisationSettings);

        /// <summary>
        /// Resets the data.
        /// </summary>
        void ResetData();

        /// <summary>
        /// Сбрасывает ResetSimulationData
        /// Сбрасывает ResetSimulationResults
        /// Сбрасывает VisualisationSettings
        /// </summary>
        void ClearSimulationData();

        /// <summary>
        /// Определяет наличие результатов симуляции
        /// </summary>
        /// <returns>True - если есть результаты симуляции</returns>
        bool HasSimulationResults();

        /// <summary>
        /// Looks up a layer by its ODB name rather than by Name or DisplayName, so the argument
        /// must match ILayerDataModel.OdbName. The contract does not say whether the result is null
        /// or an exception is thrown when no layer matches, so callers should handle both. Other
        /// lookups here follow the same pattern: AvailableNetsMap is keyed by string, and
        /// Initialize is expected to run before DocumentFileName and Networks are filled.
        /// WrittenVias and WrittenPins are mutable lists that are exposed directly, so adding to or
        /// removing from them changes what the document itself holds. SetDocumentFileName is the
        /// only way to change DocumentFileName. When the document is built from a PCB board,
        /// DocumentFileName is filled from BoardFileName. ClearSimulationData resets simulation
        /// data, simulation results and visualisation settings together. After that,
        /// HasSimulationResults should report false.
        /// </summary>
        ILayerDataModel GetLayerByOdbName(string layerName);

        /// <summary>
        /// Gets the id of a power or ground net of the document's networks (its place among
        /// them), or -1 for a net they do not hold.
        /// </summary>
        int GetNetIdByName(string netName);

        /// <summary>
        /// Returns written vias (for geometry generation via simulation project)
        /// </summary>
        IList<RT_PCB.IPCB_Primitive> WrittenVias { get; }

        /// <summary>
        /// Returns written pins (selected by user for netlist generation)
        /// </summary>
        IList<RT_PCB.IPCB_Pad> WrittenPins { get; }
    }
}
