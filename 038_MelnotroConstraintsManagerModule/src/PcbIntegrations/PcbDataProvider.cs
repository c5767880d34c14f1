/*
 * Connects a constraints document to one board. Loading clears the cached board data and then runs
 * a fresh importer into the document. Saving runs an exporter that writes the document's rules to
 * the board. Layer, layer stack, template and impedance reads are cached after their first use
 * until the next load, while forced reads bypass the cache. Files are handled through
 * ConstraintDocumentXmlSerializer: importing a file writes it to the board first and then reloads
 * the document from the board. The import mode and the batch importer are state that lasts between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Module.DxpIntegrations;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.ConstraintsManager.Serialization;
using Melnotro.Data.Dimensional;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBInterfaces;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// The data provider of a board's constraints document: the document reads the board's rules
    /// through the importer and writes them back through the exporter; the board's layer stacks,
    /// signal layers, via templates and impedance profiles are read once and kept as the document's
    /// (forceReadFromBoard reads them from the board again). The import mode decides whether the
    /// board's rules come in as basic constraints or as advanced rules.
    /// </summary>
    public class PcbDataProvider : IDataProvider
    {
        /// <summary>The extension of the constraints document and of a template saved to a file.</summary>
        public const string DocumentExtension = ".cmpcbdoc";

        /// <summary>
        /// Given to each importer, and used to resolve the IRuleModelBridge each exporter needs.
        /// </summary>
        private readonly Autofac.IContainer container;
        private readonly string pcbFileName;
        /// <summary>
        /// Null until Board finds the board, unless one is passed to the constructor.
        /// </summary>
        private IPCB_Board4 board;
        /// <summary>
        /// Starts true, so a new provider counts as in step until a synchronization says otherwise.
        /// </summary>
        private bool isDataSynchronized = true;
        /// <summary>
        /// These caches are null until first read. ReadBoardData sets them back to null so the next
        /// getter reads from the board again.
        /// </summary>
        private List<LayerData> signalLayers;
        private List<LayerStackData> layerStackups;
        private List<ObjectTemplateData> objectTemplates;
        private List<ImpedanceProfileData> impedances;
        /// <summary>
        /// Set only between BeginBatchMigration and EndBatchMigration; otherwise each analysis gets
        /// its own importer.
        /// </summary>
        private PcbRulesImporter batchImporter;

        public PcbDataProvider(Autofac.IContainer container, string pcbFileName, IPCB_Board4 board = null)
        {
            this.container = container;
            this.pcbFileName = pcbFileName;
            this.board = board;
            // Local time, taken when the provider is built.
            CreationTime = DateTime.Now;
        }

        /// <summary>The board, looked up by its file name in the PCB server on first use.</summary>
        public IPCB_Board4 Board => board ??= (DXP.GlobalVars.Client?.GetServerModuleByName("PCB") as IPCB_ServerInterface)?.GetPCBBoardByPath(pcbFileName) as IPCB_Board4;

        /// <summary>
        /// Path.ChangeExtension replaces the last extension, so board.pcb gives board.cmpcbdoc, and
        /// a name without an extension gets it appended.
        /// </summary>
        public string DocumentFileName => Path.ChangeExtension(pcbFileName, DocumentExtension);

        public string DocumentName => Path.GetFileName(DocumentFileName);

        public DateTime CreationTime { get; }

        public string UserInfo => Environment.UserName;

        public object DataSource => Board;

        /// <summary>
        /// Metric display gives mm. Any other unit, or no board, gives mil.
        /// </summary>
        public string UnitSystemDesignator => (Board as IPCB_Board)?.GetState_DisplayUnit() == TUnit.eUnit_Metric ? "mm" : "mil";

        public bool IsImportToAdvanced { get; private set; }

        public bool IsDataSynchronized
        {
            get => isDataSynchronized;
            private set
            {
                // The event fires only when the value actually changes.
                if (isDataSynchronized == value)
                {
                    return;
                }

                isDataSynchronized = value;
                DataSyncStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// False when no board is found, without asking the importer.
        /// </summary>
        public bool HasSavedData => Board != null && PcbRulesImporter.HasSavedData(Board);

        public event EventHandler DataSyncStateChanged;

        /// <summary>
        /// Each call builds a new importer with this provider, so nothing from one import carries
        /// into the next.
        /// </summary>
        private PcbRulesImporter CreateImporter() => new PcbRulesImporter(Board, container, this);

        private PcbRulesExporter CreateExporter() => new PcbRulesExporter(Board, container.Resolve<IRuleModelBridge>());

        /// <summary>Opens the board's own rules dialog.</summary>
        public void SwitchToDialogView()
        {
            DxpHelper.SendCommandToModule("PCB", "DesignRules", string.Empty);
        }

        public void LoadDataToDocument(IConstraintDocument destDocument)
        {
            // The caches are cleared before importing, so later reads through this provider come
            // from the board as it is now.
            ReadBoardData();
            CreateImporter().ImportTo(destDocument, IsImportToAdvanced);
        }

        public void ConvertDocumentData(IConstraintDocument document)
        {
            // Unlike LoadDataToDocument, this keeps the cached board data.
            CreateImporter().MigrateTo(document, IsImportToAdvanced);
        }

        public void SaveDataFromDocument(IConstraintDocument sourceDocument)
        {
            CreateExporter().ExportFrom(sourceDocument);
        }

        /// <summary>Highlights on the board the objects the expression selects, as the options ask.</summary>
        public bool CrossProbe(string expression, ICrossProbeOptions options)
        {
            // Filtering is always on. With null options only Filter is used. With SelectPrimitives
            // and ZoomSelected both true, the set is Filter, Select and Zoom.
            var methods = new List<THighlightMethod> { THighlightMethod.eHighlight_Filter };
            if (options?.SelectPrimitives == true)
            {
                methods.Add(THighlightMethod.eHighlight_Select);
            }

            if (options?.ZoomSelected == true)
            {
                methods.Add(THighlightMethod.eHighlight_Zoom);
            }

            if (options?.IsDimOverlay == true)
            {
                methods.Add(THighlightMethod.eHighlight_Dim);
            }

            return new ExpressionManager().HighlightByExpression(expression, Board as IPCB_Board, new THighlightMethodSet(methods.ToArray()));
        }

        public object CreateRuleObject(Enum ruleKind)
        {
            // A RuleType goes through ToRuleKind. Any other value is unboxed as TRuleKind, which
            // throws InvalidCastException for another enum type. The result is null when there is
            // no client or PCB server.
            var kind = ruleKind is RuleType ruleType ? ruleType.ToRuleKind() : (TRuleKind)ruleKind;
            return (DXP.GlobalVars.Client?.GetServerModuleByName("PCB") as IPCB_ServerInterface)?.PCBRuleFactory(kind);
        }

        /// <summary>Rounds lengths in each unit system to the board's fractional digits.</summary>
        public void SetPrecisions(DimPreferences dimPreferences)
        {
            // Adds a Length entry when the preferences lack one, then overwrites the metric and
            // imperial precisions either way.
            if (!dimPreferences.UnitPreferences.Dictionary.TryGetValue(Melnotro.Data.Dimensional.Dimension.Length, out var lengths))
            {
                lengths = new DimUnitPreferences(Melnotro.Data.Dimensional.Dimension.Length);
                dimPreferences.UnitPreferences.Add(lengths);
            }

            lengths.AutoPrecisions[UnitSystem.Metric] = new DimUnitAutoPrecision(DimUnitAutoPrecisionType.Places, PcbPrecisionProvider.MetricDigits);
            lengths.AutoPrecisions[UnitSystem.Imperial] = new DimUnitAutoPrecision(DimUnitAutoPrecisionType.Places, PcbPrecisionProvider.ImperialDigits);
        }

        /// <summary>
        /// Brings the document in step with the board; the document stays marked as out of step when
        /// the board's rules, via templates, layer stacks or impedance profiles differ from its own.
        /// </summary>
        public async Task RunSynchronization(IConstraintDocument constraintDocument, bool classesOnly = false, bool ignoreMissingData = false)
        {
            var synchronized = await CreateImporter().Synchronize(constraintDocument, classesOnly);
            // Passing ignoreMissingData as true marks the document as in step even when the
            // importer reports a difference.
            IsDataSynchronized = synchronized || ignoreMissingData;
        }

        public IEnumerable<LayerData> GetSignalLayers(bool forceReadFromBoard = false)
        {
            // A forced read returns a new list and leaves the cache untouched, so later calls
            // without force still see the earlier data.
            if (forceReadFromBoard || signalLayers == null)
            {
                var layers = ReadSignalLayers(GetMasterStack()?.Iterator(TLayerClassID.eLayerClass_Signal));
                if (!forceReadFromBoard)
                {
                    signalLayers = layers;
                }

                return layers;
            }

            return signalLayers;
        }

        public IEnumerable<ObjectTemplateData> GetObjectTemplates(bool forceReadFromBoard = false)
        {
            if (forceReadFromBoard || objectTemplates == null)
            {
                var templates = ReadObjectTemplates();
                if (!forceReadFromBoard)
                {
                    objectTemplates = templates;
                }

                return templates;
            }

            return objectTemplates;
        }

        public IEnumerable<ImpedanceProfileData> GetImpedances(ImpedanceProfileType? type = null)
        {
            // There is no forced read here, and the type filter is applied lazily to the cached
            // list.
            impedances ??= ReadImpedances();
            return type == null ? impedances : impedances.Where(x => x.Type == type.Value);
        }

        /// <summary>The count of the document's impedance profiles, or the board's as it stands now.</summary>
        public int GetImpedanceCount(bool forceReadFromBoard)
        {
            // A forced count reads the board without storing the result in the cache.
            return forceReadFromBoard ? ReadImpedances().Count : GetImpedances().Count();
        }

        public IEnumerable<LayerStackData> GetLayerStakups(bool forceReadFromBoard = false)
        {
            if (forceReadFromBoard || layerStackups == null)
            {
                var stackups = ReadLayerStackups();
                if (!forceReadFromBoard)
                {
                    layerStackups = stackups;
                }

                return stackups;
            }

            return layerStackups;
        }

        /// <summary>
        /// The mode takes effect on the next LoadDataToDocument or ConvertDocumentData call.
        /// </summary>
        public void SetImportToAdvancedMode()
        {
            IsImportToAdvanced = true;
        }

        public void SetImportToBasicMode()
        {
            IsImportToAdvanced = false;
        }

        public DocumentMigrationResult GetAvailableToMigrationRules(IConstraintDocument document)
        {
            return CreateImporter().AnalyzeForMigration(document);
        }

        /// <summary>Rules analysed between BeginBatchMigration and EndBatchMigration share one importer.</summary>
        public void BeginBatchMigration()
        {
            // Replaces any batch importer left from an earlier Begin that had no End.
            batchImporter = CreateImporter();
        }

        public RuleMigrationResult GetBasicMigrationResult(IConstraintDocument document, IRuleData ruleData)
        {
            return (batchImporter ?? CreateImporter()).AnalyzeForBasicMigration(document, ruleData);
        }

        public void EndBatchMigration()
        {
            batchImporter = null;
        }

        /// <summary>Saves the document as a template file that the user names.</summary>
        public void ExportToFile(IConstraintDocument document)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = TemplateFilter, FileName = document.DocumentName };
            // ShowDialog returns true only when the user confirms; cancelling does nothing.
            if (dialog.ShowDialog() == true)
            {
                ExportToFile(document, dialog.FileName);
            }
        }

        /// <summary>Applies a template file that the user names to the board and reads the document from it again.</summary>
        public void ImportFromFile(IConstraintDocument document)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = TemplateFilter };
            if (dialog.ShowDialog() == true)
            {
                ImportFromFile(document, dialog.FileName);
            }
        }

        private const string TemplateFilter = "Constraints documents (*" + DocumentExtension + ")|*" + DocumentExtension;

        public void ExportToFile(IConstraintDocument document, string fileName)
        {
            // File.Create overwrites an existing file. The stream is closed when the method ends,
            // after Serialize has finished.
            using var stream = File.Create(fileName);
            new ConstraintDocumentXmlSerializer().Serialize(stream, document);
        }

        public void ImportFromFile(IConstraintDocument document, string fileName)
        {
            IConstraintDocument template;
            // The file is closed before anything is written to the board.
            using (var stream = File.OpenRead(fileName))
            {
                template = new ConstraintDocumentXmlSerializer().Deserialize(stream);
            }

            // The template goes to the board first and the document is then reloaded from the
            // board. The document therefore ends up with what the board holds after the export,
            // including any rules of kinds that have no registered reader or writer.
            SaveDataFromDocument(template);
            LoadDataToDocument(document);
        }

        private void ReadBoardData()
        {
            // Nothing is read here; each cache is filled again by the next call to its getter.
            signalLayers = null;
            layerStackups = null;
            objectTemplates = null;
            impedances = null;
        }

        private IPCB_MasterLayerStack GetMasterStack() => (Board as IPCB_Board)?.GetState_MasterStack();

        private static List<LayerData> ReadSignalLayers(IPCB_LayerObjectIterator iterator)
        {
            var layers = new List<LayerData>();
            // No iterator, as when there is no board or master stack, gives an empty list.
            if (iterator == null)
            {
                return layers;
            }

            var order = 0;
            while (iterator.Next())
            {
                var layer = iterator.LayerObject();
                layers.Add(new LayerData
                {
                    LayerId = layer.V7_LayerID().ID,
                    LayerName = layer.GetState_LayerName(),
                    Order = order++,
                    Data = layer.V7_LayerID(),
                });
            }

            for (var i = 0; i < layers.Count; i++)
            {
                // The first layer is top, the last is bottom, and the rest are mid. Four layers
                // give Top, Mid, Mid, Bottom. A single layer is Top, because the first test wins.
                layers[i].LayerType = i == 0 ? LayerTypeEnum.TopLayer : i == layers.Count - 1 ? LayerTypeEnum.BottomLayer : LayerTypeEnum.MidLayer;
            }

            return layers;
        }

        private List<LayerStackData> ReadLayerStackups()
        {
            var stackups = new List<LayerStackData>();
            var master = GetMasterStack();
            // Without a master stack the bound is 0, so the list is empty.
            for (var i = 0; i < (master?.SubstackCount() ?? 0); i++)
            {
                var substack = master.GetState_Substacks(i);
                // A substack id that is not a Guid becomes Guid.Empty.
                var stackup = new LayerStackData(Guid.TryParse(substack.Id(), out var id) ? id : Guid.Empty, substack.GetState_Name());
                foreach (var layer in ReadSignalLayers(substack.Iterator(TLayerClassID.eLayerClass_Signal)))
                {
                    stackup.AvailableLayers[layer.LayerId] = layer;
                }

                stackups.Add(stackup);
            }

            return stackups;
        }

        private List<ImpedanceProfileData> ReadImpedances()
        {
            var profiles = new List<ImpedanceProfileData>();
            // A master stack that lacks IPCB_MasterLayerStack2 gives null, and so no profiles.
            var master = GetMasterStack() as IPCB_MasterLayerStack2;
            for (var i = 0; i < (master?.GetImpedanceProfileCount() ?? 0); i++)
            {
                var profile = master.GetImpedanceProfileByIndex(i);
                profiles.Add(new ImpedanceProfileData(
                    Guid.TryParse(profile.GetState_ID(), out var id) ? id : Guid.Empty,
                    profile.GetState_Name(),
                    profile.GetState_IsDiffPair() ? ImpedanceProfileType.Differential : ImpedanceProfileType.Single,
                    profile.GetState_Impedance() * ElectricResistance.Ohm,
                    profile.GetState_ImpedanceTolerance() * Relative.Percent));
            }

            return profiles;
        }

        private List<ObjectTemplateData> ReadObjectTemplates()
        {
            var templates = new List<ObjectTemplateData>();
            // A board that is not IPCB_StructuredStorage, or no board at all, gives an empty list.
            var library = (Board as IPCB_StructuredStorage)?.GetState_PadViaLibrary();
            for (var i = 0; i < (library?.GetState_Count() ?? 0); i++)
            {
                var template = library.GetState_Template(i);
                templates.Add(new ObjectTemplateData
                {
                    Id = template.GetState_TemplateID(),
                    Name = template.GetState_TemplateName(),
                    Description = template.GetState_TemplateDescription(),
                    Source = library.GetState_LibraryName(),
                });
            }

            return templates;
        }
    }
}
