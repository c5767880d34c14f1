/*
 * Backs the simulation model dialog: it holds the chosen model's name, source path, kind, format
 * and quick type, the editor built from them, and the parameter, part and stress lists derived
 * from that editor. Nearly all data access goes through the IRepository given to the constructor,
 * which loads stored values into this object first and receives them again in AcceptChanges. Every
 * change of model identity follows one path: load the model file, build a ModelEditor (its setter
 * rebuilds parameters, parts and stress pins), regenerate the model text, derive kind and quick
 * type, then validate through the native model checker. Private suppress flags keep setters from
 * rerunning these cascades when the code itself assigns ModelKind, CurrentFormatType or
 * ModelQuickType.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;
using RT_Library;
using Rt_Schematic;
using SCHInterfaces;
using SimModel.DataModels.ImplementationFiles;
using SimModel.DataModels.ImplementationsData;
using SimModel.Infrastructure;
using SimModel.Models;
using SimModel.Models.Editors;
using SimModel.Models.Parameters;
using SimModel.Models.Parts;
using SimModel.Properties;
using SimModel.Repositories;
using SimModel.Repositories.SchRepositories;

namespace SimModel.ViewModels
{
    /// <summary>
    /// main view model
    /// </summary>
    public class MainViewModel : DialogModelBase, IImplementationDataSource
    {
        /// <summary>
        /// Source of all loading, saving, editor building and part data; the dialog's state is only
        /// as complete as what this repository returns.
        /// </summary>
        private readonly IRepository repository;

        /// <summary>
        /// Known model sources; ModelLocation passes this list to AttachedModelSource.GetSourceName
        /// when the model comes from the server or the other managed source.
        /// </summary>
        public ObservableCollectionEx<ModelSourceModel> Sources { get; } = new ObservableCollectionEx<ModelSourceModel>();

        /// <summary>
        /// Filled lazily by FormatType with every ModelFormatType value, in enum order.
        /// </summary>
        private List<ModelFormatType> formatType;

        public ObservableCollection<string> AvailableModelQuickTypes { get; private set; } = new ObservableCollection<string>();

        public ObservableCollectionEx<ParameterModel> ComponentParameters { get; } = new ObservableCollectionEx<ParameterModel>();

        public ObservableCollectionEx<ParameterModel> ModelParameters { get; } = new ObservableCollectionEx<ParameterModel>();

        public ObservableCollectionEx<ParameterModel> Parameters { get; } = new ObservableCollectionEx<ParameterModel>();

        public ObservableCollectionEx<PinModel> StressPins { get; } = new ObservableCollectionEx<PinModel>();

        public ObservableCollectionEx<SmokeDeviceType> AvailableStressDeviceTypes { get; private set; } = new ObservableCollectionEx<SmokeDeviceType>();

        public ObservableCollectionEx<ParameterModel> StressParameters { get; } = new ObservableCollectionEx<ParameterModel>();

        /// <summary>
        /// Evaluated once per instance, when the field initializer runs, so a feature change after
        /// the dialog opens does not show or hide the tab.
        /// </summary>
        public bool ShowStressTab { get; } = EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().StressEnabled();

        private string validation;
        private bool isModelValid;

        /// <summary>
        /// True between BeginInitialize and EndInitialize; while set, the Set override stores
        /// values without calling the base Set.
        /// </summary>
        private bool initializing;

        private string modelName;
        private ModelSource source;
        private string modelSource;
        /// <summary>
        /// Library the current model was taken from; LoadModelFile passes it to the repository and
        /// UpdateStressModelFromLib loads the component from it.
        /// </summary>
        private string libraryIdentifier;

        private ICommand selectModelCommand;
        private ICommand nextPartCommand;
        private ICommand prevPartCommand;
        private int currentPartNumber;
        private int totalPartCount;

        private string modelFile;
        private string modelKind;
        private string modelQuickType;
        private string modelCacheLocation;

        /// <summary>
        /// Values used before any ModelEditor exists; once an editor is set, LegacyModelKind and
        /// LegacyModelSubKind read the editor instead of these fields.
        /// </summary>
        private string legacyModelKind;
        private string legacyModelSubKind;
        private bool isStressTabActive;

        private ModelFormatType currentFormatType;
        private SchSymbolPartPreviewInfo currentPartInfo;
        private ISimImplementationEditor modelEditor;
        private bool enableModelValidation;
        private ParameterModel currentParameter;
        private PartModel currentPart;

        /// <summary>
        /// Set around internal assignments of ModelKind so that the setter does not reset ModelName
        /// and ModelSource or rebuild the editor.
        /// </summary>
        private bool suppressModelKind;
        /// <summary>
        /// Set while Syntax assigns CurrentFormatType, so that a text assignment does not rebuild
        /// the editor or report analytics.
        /// </summary>
        private bool suppressFormatType;
        /// <summary>
        /// Set inside UpdateModelQuickType so that deriving the quick type from the model does not
        /// reload a generic component in the ModelQuickType setter.
        /// </summary>
        private bool suppressModelQuickType;
        /// <summary>
        /// Model type passed to GetModelEditor; taken from a selection or search result and reset
        /// to -1 when the model comes from the generics library.
        /// </summary>
        private int modelType = -1;
        private AttachedModelSource attachedModelSource = AttachedModelSource.Default;
        private SmokeDeviceType stressDeviceType = SmokeDeviceType.Unknown;

        /// <summary>
        /// Generic library components used in place of the legacy current-dependent voltage and
        /// current source kinds; see InitModelOnOpenDialog.
        /// </summary>
        private const string CompNameLegacyCCVS = "CCVS_4pins";
        private const string CompNameLegacyCCCS = "CCCS_4pins";

        /// <summary>
        /// constructor
        /// </summary>
        public MainViewModel(IRepository repository, bool enableModelValidation = true)
            : base(repository.GetDialogCaption())
        {
            // LoadData fills properties of this object before anything else runs.
            // enableModelValidation is assigned only after it, so until then the flag is false and
            // any ValidateModel call returns at once.
            this.repository = repository;
            repository.LoadData(this);
            this.enableModelValidation = enableModelValidation;

            // Groups, quick types and stress device types must exist before InitModelOnOpenDialog,
            // which sets ModelQuickType and StressDeviceType and rebuilds the stress lists.
            InitParameterGroups();
            SetAvailableModelTypes();
            SetAvailableStressDeviceTypes();
            InitModelOnOpenDialog();
        }

        private void InitParameterGroups()
        {
            // Builds a two-level tree: the "all" node with component and model groups as its
            // children.
            AllItemsFilter = new AllParametersGroupItem();
            ElementGroupFilter = new ParameterGroupItem(Resources.ParameterGroup_Component, true);
            ModelGroupFilter = new ParameterGroupItem(Resources.ParameterGroup_Model, true);

            AllItemsFilter.AddChild(ElementGroupFilter);
            AllItemsFilter.AddChild(ModelGroupFilter);
        }

        public AllParametersGroupItem AllItemsFilter { get; private set; }
        public ParameterGroupItem ElementGroupFilter { get; private set; }
        public ParameterGroupItem ModelGroupFilter { get; private set; }
        /// <summary>
        /// Commands are created on first access and then reused; next and previous are enabled only
        /// inside 1..TotalPartCount.
        /// </summary>
        public ICommand SelectModelCommand => selectModelCommand ?? (selectModelCommand = new SimpleCommand(DoSelectModel));
        public ICommand NextPartCommand => nextPartCommand ?? (nextPartCommand = new SimpleCommand(DoNextPart, CanDoNextPart));
        public ICommand PrevPartCommand => prevPartCommand ?? (prevPartCommand = new SimpleCommand(DoPrevPart, CanDoPrevPart));

        private bool CanDoPrevPart()
        {
            // Part numbers are one-based, so part 1 has no previous part.
            return CurrentPartNumber > 1;
        }

        private void DoPrevPart()
        {
            CurrentPartNumber -= 1;
            // CurrentPart becomes null when no part carries the new number; CurrentPartNumber has
            // already moved in that case.
            CurrentPart = Parts.FirstOrDefault(x => x.PartNumber == CurrentPartNumber);
        }

        private bool CanDoNextPart()
        {
            return CurrentPartNumber < TotalPartCount;
        }

        private void DoNextPart()
        {
            CurrentPartNumber += 1;
            CurrentPart = Parts.FirstOrDefault(x => x.PartNumber == CurrentPartNumber);
        }

        public bool IsModelSelected()
        {
            // A model counts as selected only when it has a non-empty kind; ModelName alone is not
            // enough.
            return !string.IsNullOrEmpty(ModelKind);
        }

        private void DoSelectModel()
        {
            // The repository shows its own selection UI for the current Source; nothing changes
            // when the result reports failure.
            ModelSelectionResult result = repository.TrySelectModel(Source);
            if (result.Success)
            {
                // The identity fields are set before any loading, because LoadModelFile and
                // UpdateModelFromLib read ModelName, modelSource, libraryIdentifier and modelType.
                ModelCacheLocation = string.Empty;
                UseIntegratedLibrary = false;
                libraryIdentifier = result.LibraryIdentifier;
                ModelSource = result.ModelPath;
                ModelName = result.ModelName;
                modelType = result.ModelType;
                // The vault name is recorded only for server models; the setter also copies the
                // source back into Source and refreshes ModelLocation.
                AttachedModelSource = new AttachedModelSource(Source, Source == Models.ModelSource.Server ? SimUtils.GetLoggedinVaultName() : string.Empty);

                // An empty path with an implementation file attached means there is no model file
                // to load, so the kind is taken from the implementation file's legacy kind and
                // subkind instead.
                if (string.IsNullOrEmpty(modelSource) && result.ImplementationFile != null)
                {
                    UpdateModelFromImplementationFile(result.ImplementationFile);
                }
                else
                {
                    UpdateModelFromLib(IsModelSelected());
                }

                bool success = false;
                if (result.ImplementationFile != null)
                {
                    // Values from the implementation file are copied after the editor exists,
                    // because the ModelEditor setter replaces Parameters and would discard values
                    // written earlier.
                    UpdateParametersFromImplementationFile(result.ImplementationFile);
                    // success records whether stored stress data was found; without it the stress
                    // device type is guessed from the quick type below.
                    success = UpdateStressModelFromImplementationFile(result.ImplementationFile);
                }
                else if (!string.IsNullOrEmpty(result.DesignItemId))
                {
                    success = UpdateStressModelFromLib(result.DesignItemId);
                }

                // Port mapping uses the parts and model text just built, and must run before the
                // quick type and validation reflect the new model.
                TrySmartPortMapping();
                UpdateModelQuickType();
                if (!success)
                {
                    UpdateStressDeviceType();
                }
                ValidateModel();

                // Analytics are reported only for a successful selection.
                TrackModelSelection();
            }
        }

        private void UpdateModelFromImplementationFile(SimImplementationFile implementationFile)
        {
            string kind = implementationFile.Kind;
            string subkind = implementationFile.SubKind;
            // Maps the file's legacy kind and subkind to a model kind; InitModelByKind then builds
            // the editor for that kind without a model file.
            string modelKind = ModelKindsHandler.GetModelKindByLegacyKind(kind, subkind);
            InitModelByKind(modelKind);
        }

        private void UpdateParametersFromImplementationFile(SimImplementationFile implementationFile)
        {
            int parameterCount = implementationFile.ParameterCount;
            for (int i = 0; i < parameterCount; i++)
            {
                ImplementationParameter parameter = implementationFile.GetParameterByIndex(i);
                // Names are matched case-insensitively; file parameters with no matching dialog
                // parameter are ignored, and if two dialog parameters share a name only the first
                // gets the value.
                ParameterModel targetParameter = Parameters.FirstOrDefault(x => string.Equals(x.Name, parameter.Name, StringComparison.OrdinalIgnoreCase));
                if (targetParameter != null)
                {
                    targetParameter.Value = parameter.Value;
                }
            }
        }

        private bool UpdateStressModelFromImplementationFile(SimImplementationFile implementationFile)
        {
            // The device type is stored as a parameter named "Stress DeviceType"; without it the
            // file is treated as having no stress data and false is returned.
            ImplementationParameter deviceTypeParameter = implementationFile.GetParameterByName("Stress DeviceType");
            if (deviceTypeParameter == null)
            {
                return false;
            }

            // Setting the device type first rebuilds StressParameters for that type, so the loop
            // below fills the new list rather than the old one.
            StressDeviceType = SmokeUtils.GetSmokeDeviceTypeByName(deviceTypeParameter.Value);
            foreach (ParameterModel parameter in StressParameters)
            {
                // In the implementation file each stress parameter carries a "Stress " prefix; a
                // parameter named Vmax, for example, is read from "Stress Vmax".
                ImplementationParameter stressParameter = implementationFile.GetParameterByName("Stress " + parameter.Name);
                if (stressParameter != null)
                {
                    parameter.Value = stressParameter.Value;
                }
            }

            return true;
        }

        private bool UpdateStressModelFromLib(string designItemId)
        {
            // The server may be absent or the load may fail; lib is then null, state below is null
            // and the method returns false.
            ISchComponent lib = SCH.GlobalVars.SchServer?.LoadComponent(TLibIdentifierKind.eLibIdentifierKind_FullPath, libraryIdentifier, designItemId) as ISchComponent;

            try
            {
                // Unlike the implementation file, the library component keeps stress data as a
                // separate implementation of model type "STRESS", whose model name is the device
                // type and whose parameter names carry no prefix.
                IImplementation state = lib?.GetState_ImplementationCurrentByModelType("STRESS");
                if (state == null)
                {
                    return false;
                }

                string deviceType = state.GetState_ModelName();
                StressDeviceType = SmokeUtils.GetSmokeDeviceTypeByName(deviceType);
                foreach (ParameterModel parameter in StressParameters)
                {
                    ISchParameter stressParameter = state.GetState_ParameterByName(parameter.Name);
                    if (stressParameter != null)
                    {
                        parameter.Value = stressParameter.GetState_Text();
                    }
                }

                return true;
            }
            finally
            {
                // Runs on both returns, so the loaded component is released even when it has no
                // stress implementation.
                ISch_BasicContainer sch = lib as ISch_BasicContainer;
                SCH.GlobalVars.SchServer?.DestroySchObject(ref sch);
            }
        }

        public ModelSource Source
        {
            get => source;
            set => Set(ref source, value);
        }

        public AttachedModelSource AttachedModelSource
        {
            get => attachedModelSource;
            set
            {
                attachedModelSource = value;
                Source = value.Source;
                OnPropertyChanged(nameof(ModelLocation));
            }
        }

        /// <summary>
        /// For a model from the generics library, the display shows its component name in place of
        /// the model name; everywhere else it is ModelName.
        /// </summary>
        public string ModelDisplayName
        {
            get
            {
                string genericCompName = SimulationGenericsHandler.GetCompNameByModelName(ModelName);
                if (ModelLocation == Resources.Message_ModelSimulationGenericComponents && !string.IsNullOrEmpty(genericCompName))
                {
                    return genericCompName;
                }

                return ModelName;
            }
        }

        public string ModelName
        {
            get => modelName;
            // Changing the name also refreshes ModelDisplayName, which derives from it.
            set => SetAndRun(ref modelName, value, () => OnPropertyChanged(nameof(ModelDisplayName)));
        }

        public string ModelSource
        {
            get => modelSource;
            set => SetAndRun(ref modelSource, value, () => OnPropertyChanged(nameof(ModelLocation)));
        }

        /// <summary>
        /// Priority order: not selected, Generic kind, missing path, cached file, integrated
        /// library, server or managed source, and only then the raw path. For example, "Simulation
        /// Generic Components.IntLib" gives the generic-components message, while
        /// "C:\Libs\Diodes.IntLib" gives "Diodes.IntLib".
        /// </summary>
        public string ModelLocation
        {
            get
            {
                if (!IsModelSelected())
                {
                    return Resources.Message_ModelNotSelected;
                }

                if (string.Equals(ModelKind, "Generic", StringComparison.OrdinalIgnoreCase))
                {
                    // A Generic model without a library name in its path is shown as legacy.
                    string modelLocationString = !string.IsNullOrEmpty(ModelSource) ? GetIntLibName(ModelSource) : string.Empty;
                    if (string.IsNullOrEmpty(modelLocationString))
                    {
                        return Resources.Message_ModelLegacy;
                    }

                    return modelLocationString;
                }

                if (string.IsNullOrEmpty(ModelSource))
                {
                    return Resources.Message_ModelLocationNotFound;
                }

                // A model read from the cache location is labelled cached rather than by its path.
                if (string.Equals(ModelSource, ModelCacheLocation, StringComparison.OrdinalIgnoreCase))
                {
                    return Resources.Message_ModelCached;
                }

                string intLibName = GetIntLibName(ModelSource);
                if (!string.IsNullOrEmpty(intLibName))
                {
                    if (string.Equals(intLibName, "Simulation Generic Components.IntLib", StringComparison.OrdinalIgnoreCase))
                    {
                        return Resources.Message_ModelSimulationGenericComponents;
                    }

                    return intLibName;
                }

                // Only server and managed-source models are named by their source; other sources
                // fall through to the raw path.
                if (AttachedModelSource.Source == Models.ModelSource.Server || AttachedModelSource.Source == Models.ModelSource.Octopart)
                {
                    return AttachedModelSource.GetSourceName(Sources, AttachedModelSource);
                }

                return ModelSource;
            }
        }

        private string GetIntLibName(string modelLocation)
        {
            // A location that is itself an .IntLib file gives its file name with the extension.
            if (string.Equals(Path.GetExtension(modelLocation), ".IntLib", StringComparison.CurrentCultureIgnoreCase))
            {
                return Path.GetFileName(modelLocation);
            }

            // Handles paths of the form "Name:\inner\path". For "MyLib:\Models\d.mdl" the ":\" is
            // at index 5 and the path is not rooted, giving "MyLib.IntLib"; "C:\x\d.mdl" has it at
            // index 1 and yields an empty string.
            int index = modelLocation.IndexOf(":\\", StringComparison.OrdinalIgnoreCase);
            if (index > 1 && !Path.IsPathRooted(modelLocation))
            {
                string tempName = modelLocation.Substring(0, index);
                return tempName + ".IntLib";
            }

            return string.Empty;
        }

        public string ModelFile
        {
            get => modelFile;
            set => Set(ref modelFile, value);
        }

        /// <summary>
        /// Lists every enum value, Unknown included.
        /// </summary>
        public List<ModelFormatType> FormatType => formatType ?? (formatType = EnumUtils<ModelFormatType>.GetValues().ToList());

        public ModelFormatType CurrentFormatType
        {
            get => currentFormatType;
            // The value is stored even when suppressed; only the rebuild, validation and analytics
            // are skipped.
            set
            {
                Set(ref currentFormatType, value);
                if (!suppressFormatType)
                {
                    OnFormatTypeChanged();
                }
            }
        }

        private void OnFormatTypeChanged()
        {
            // Legacy and Generic models are rebuilt from their kind; every other model is rebuilt
            // from the library file with the new syntax. Parameter values are kept in both cases.
            if (string.Equals(ModelSource, Resources.Message_ModelLegacy, StringComparison.OrdinalIgnoreCase) || string.Equals(ModelKind, "Generic", StringComparison.OrdinalIgnoreCase))
            {
                UpdateModelEditorByKind(false);
            }
            else
            {
                UpdateModelEditorFromLib(false);
            }
            ValidateModel();
            TrackFormatType();
        }

        public string Syntax
        {
            get
            {
                // Unknown maps to an empty syntax string, which the editor builders receive as the
                // syntax.
                if (CurrentFormatType == ModelFormatType.Unknown)
                {
                    return string.Empty;
                }

                return CurrentFormatType.ToString();
            }

            set
            {
                suppressFormatType = true;
                // Parsing ignores case, and text that names no format type becomes Unknown; the
                // suppress flag makes this a plain assignment with no editor rebuild.
                CurrentFormatType = Enum.TryParse<ModelFormatType>(value, true, out ModelFormatType formatType) ? formatType : ModelFormatType.Unknown;
                suppressFormatType = false;
            }
        }

        public string ModelCacheLocation
        {
            get => modelCacheLocation;
            set => Set(ref modelCacheLocation, value);
        }

        public string ValidationMessage
        {
            get => validation;
            // A null or empty message hides the validation text through ShowValidationMessage.
            set => SetAndRun(ref validation, value, () => OnPropertyChanged(nameof(ShowValidationMessage)));
        }

        public bool ShowValidationMessage => !string.IsNullOrEmpty(ValidationMessage);

        public bool IsModelValid
        {
            get => isModelValid;
            set => Set(ref isModelValid, value);
        }

        public int CurrentPartNumber
        {
            get => currentPartNumber;
            set => Set(ref currentPartNumber, value);
        }

        public int TotalPartCount
        {
            get => totalPartCount;
            // Exclusion is offered only when the component has more than one part.
            set => SetAndRun(ref totalPartCount, value, () => OnPropertyChanged(nameof(CanExcludePartFromSimulation)));
        }

        public bool ExcludePartFromSimulation
        {
            // Reads the flag from the repository for the current part each time; no state is kept
            // here.
            get => repository.IsPartExcluded(CurrentPart);
            set
            {
                repository.ExcludePart(CurrentPart, value);
                // Parts are rebuilt after a change, and UpdateParts keeps the same part number
                // selected when it still exists.
                UpdateParts();
            }
        }

        public bool CanExcludePartFromSimulation => TotalPartCount > 1;

        public string ModelKind
        {
            get => modelKind;
            set
            {
                // The kind is stored and ModelLocation refreshed whether or not the flag is set.
                SetAndRun(ref modelKind, value, () => OnPropertyChanged(nameof(ModelLocation)));
                if (!suppressModelKind)
                {
                    // A user's change of kind drops the current model: name cleared, source set to
                    // the legacy marker, the editor rebuilt for the kind with parameter values
                    // reset, then quick type and stress type derived again.
                    ModelName = string.Empty;
                    ModelSource = Resources.Message_ModelLegacy;
                    UpdateModelByKind(true);
                    UpdateModelQuickType();
                    UpdateStressDeviceType();
                }
            }
        }

        public string ModelQuickType
        {
            get => modelQuickType;
            set
            {
                Set(ref modelQuickType, value);
                if (!suppressModelQuickType)
                {
                    // Only quick types that map to a generic component do anything more; picking a
                    // plain SPICE entry just stores the text.
                    string compName = SimulationGenericsHandler.GetGenericCompNameByModelTypeName(modelQuickType);
                    if (!string.IsNullOrEmpty(compName))
                    {
                        // Validation and analytics run only after the generic component has been
                        // loaded and port mapping attempted.
                        UpdateModelFromSimulationGenericsLibrary(compName, IsModelSelected());
                        TrySmartPortMapping();
                        UpdateStressDeviceType();
                        ValidateModel();
                        TrackModelQuickType();
                    }
                }
            }
        }

        private void SetAvailableModelTypes()
        {
            // The list holds the three fixed entries, then the template entry once per letter A to
            // Z (29 entries in all), then the generic quick-access types. UpdateModelQuickType
            // builds the same "template (letter)" text, so a one-letter SPICE prefix matches an
            // entry.
            List<string> modelTypes = new List<string>();
            modelTypes.Add(Resources.ModelType_SpiceModel);
            modelTypes.Add(Resources.ModelType_SpiceSubcircuit);
            modelTypes.Add(Resources.ModelType_ModelTemplate);
            for (char ch = 'A'; ch <= 'Z'; ch++)
            {
                modelTypes.Add($"{Resources.ModelType_ModelTemplate} ({ch})");
            }

            modelTypes.AddRange(SimulationGenericsHandler.GetQuickAccessModelTypes());
            AvailableModelQuickTypes = new ObservableCollection<string>(modelTypes);
        }

        public string LegacyModelKind
        {
            // Prefers the editor's kind once an editor exists; during construction none exists
            // yet, so InitModelOnOpenDialog reads the stored value.
            get => ModelEditor == null ? legacyModelKind : ModelEditor.ModelKind;
            set => Set(ref legacyModelKind, value);
        }

        public string LegacyModelSubKind
        {
            get => ModelEditor == null ? legacyModelSubKind : ModelEditor.ModelSubKind;
            set => Set(ref legacyModelSubKind, value);
        }

        /// <summary>
        /// Cleared whenever a model is chosen, searched for or taken from the generics library, and
        /// passed to the repository when the model file is loaded.
        /// </summary>
        public bool UseIntegratedLibrary { get; set; }

        public ISimImplementationEditor ModelEditor
        {
            get => modelEditor;
            private set
            {
                // Each new editor rebuilds the parameter lists, the parts and the stress pins,
                // with the port map kept.
                Set(ref modelEditor, value);
                UpdateParameters();
                UpdateParts();
                UpdateStressPins(StressDeviceType, false);
            }
        }

        public ParameterModel CurrentParameter
        {
            get => currentParameter;
            set => Set(ref currentParameter, value);
        }

        public void ValidateModel()
        {
            // Skipped entirely when validation was turned off in the constructor; the last message
            // then stays as it was.
            if (!enableModelValidation)
            {
                return;
            }

            // A model with no path cannot produce model text, so a fixed message replaces the
            // checker's output.
            if (ModelLocation == Resources.Message_ModelLocationNotFound)
            {
                ValidationMessage = Resources.Message_ModelDescriptionNotFound;
                return;
            }

            string modelText = repository.GenerateModelText(this);
            List<string> modelErrors = GetModelErrors(modelText);
            // Only the first error is shown; with no errors the message becomes null and hides
            // itself.
            ValidationMessage = modelErrors.FirstOrDefault();
        }

        private List<string> GetModelErrors(string modelText)
        {
            IntPtr strErrors;
            uint errorCount;
            // The native checker returns a pointer to an array of errorCount pointers, each to an
            // ANSI string.
            SimDataEngineImports.VerifyModel(modelText, out strErrors, out errorCount);

            List<string> errors = new List<string>();
            if (errorCount != 0)
            {
                // The pointer array is copied first, then each entry is read as a string; with
                // errorCount 2, two pointers are copied and two messages returned.
                var result = new IntPtr[(int)errorCount];
                Marshal.Copy(strErrors, result, 0, result.Length);
                for (var i = 0; i < result.Length; i++)
                {
                    string errorMessage = Marshal.PtrToStringAnsi(result[i]);
                    errors.Add(errorMessage);
                }
            }

            return errors;
        }

        public PartModel CurrentPart
        {
            get => currentPart;
            set => SetAndRun(ref currentPart, value, OnCurrentPartChanged);
        }

        private void OnCurrentPartChanged()
        {
            // Preview info and the exclusion flag both depend on the part, so both refresh when it
            // changes.
            CurrentPartInfo = repository.GetCurrentPartInfo(currentPart);
            OnPropertyChanged(nameof(ExcludePartFromSimulation));
        }

        public ObservableCollection<PartModel> Parts { get; private set; }

        public SchSymbolPartPreviewInfo CurrentPartInfo
        {
            get => currentPartInfo;
            set => Set(ref currentPartInfo, value);
        }

        public PortMapping StressPortMapping { get; set; }

        public SmokeDeviceType StressDeviceType
        {
            get => stressDeviceType;
            set
            {
                // A new device type rebuilds the stress parameters and pins, and here the port map
                // is reset, unlike the rebuild caused by a new editor.
                Set(ref stressDeviceType, value);
                UpdateStressParameters(stressDeviceType);
                UpdateStressPins(stressDeviceType, true);
            }
        }

        private void SetAvailableStressDeviceTypes()
        {
            List<SmokeDeviceType> deviceTypes = new List<SmokeDeviceType>();
            // Relies on the enum values from Unknown to DoubleTransformer being contiguous,
            // since every integer in that range is listed.
            for (SmokeDeviceType type = SmokeDeviceType.Unknown; type <= SmokeDeviceType.DoubleTransformer; type++)
            {
                deviceTypes.Add(type);
            }

            AvailableStressDeviceTypes = new ObservableCollectionEx<SmokeDeviceType>(deviceTypes);
        }

        public bool IsStressTabActive
        {
            get => isStressTabActive;
            set
            {
                Set(ref isStressTabActive, value);
                if (value)
                {
                    // Notifies the repository on every activation, not only the first.
                    repository.SetStressTabActivated();
                }
            }
        }

        public void AcceptChanges()
        {
            // Writes the dialog state back through the repository; no validity check is made here.
            repository.SaveData(this, true, true);
        }

        public void BeginInitialize()
        {
            initializing = true;
        }

        public void EndInitialize()
        {
            initializing = false;
            // Raises one change notification once the quiet period ends, since Set raised none
            // while initializing was true.
            OnPropertyChanged(nameof(EndInitialize));
        }

        protected override bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // While initializing, the field is written directly and true is returned even if the
            // value did not change.
            if (!initializing)
            {
                return base.Set(ref field, value, propertyName);
            }
            field = value;
            return true;
        }

        private void InitModelOnOpenDialog()
        {
            // The stored legacy kind decides how the dialog opens: Generic, the two
            // current-dependent sources, any other known kind, or no kind at all.
            string modelKind = ModelKindsHandler.GetModelKindByLegacyKind(LegacyModelKind, LegacyModelSubKind);
            if (string.Equals(modelKind, "Generic", StringComparison.OrdinalIgnoreCase))
            {
                InitGenericComponent();
            }
            else if (string.Equals(modelKind, "Current Dependent Voltage Source", StringComparison.OrdinalIgnoreCase))
            {
                // Legacy current-dependent sources are replaced by the four-pin generic
                // components, and their pins are reordered.
                InitCurrentContolledSource(CompNameLegacyCCVS);
            }
            else if (string.Equals(modelKind, "Current Dependent Current Source", StringComparison.OrdinalIgnoreCase))
            {
                InitCurrentContolledSource(CompNameLegacyCCCS);
            }
            else if (!string.IsNullOrEmpty(modelKind))
            {
                LoadModelFile();
                // The editor is first built from the stored model file only to find out whether
                // that file really describes a model.
                string modelFileContent = repository.IsModelFileNotEmpty() ? repository.GetModelFileContent() : string.Empty;
                ISimImplementationEditor loadedModelEditor = repository.GetModelEditor(this, ModelName, modelType, modelFileContent, Syntax, false);
                string loadedModelKind = ModelKindsHandler.GetModelKindByLegacyKind(loadedModelEditor.ModelKind, loadedModelEditor.ModelSubKind);
                // A kind recognized from the file wins; otherwise a kind that needs no model is
                // rebuilt from its name, and any other kind is reported as a model not found.
                if (loadedModelKind != null)
                {
                    InitModelFromFile(loadedModelKind, loadedModelEditor);
                }
                else if (ModelKindsHandler.IsModellessKind(modelKind))
                {
                    InitModelByKind(modelKind);
                }
                else
                {
                    InitModelNotFound(modelKind);
                }
            }
            else
            {
                // With no stored kind, whatever the library holds for ModelName is loaded;
                // ModelKind stays empty if nothing is found.
                UpdateModelFromLib(false);
                UpdateModelQuickType();
            }

            // The source is worked out only after the model path and kind are final, because
            // InitSource decides from them.
            InitSource();
            ValidateModel();
        }

        private void InitModelFromFile(string loadedModelKind, ISimImplementationEditor loadedModelEditor)
        {
            suppressModelKind = true;
            ModelKind = loadedModelKind;
            suppressModelKind = false;
            // The editor already built from the file is reused, so it is not loaded a second time.
            ModelEditor = loadedModelEditor;
            UpdateModelFileText();
            UpdateModelQuickType();
        }

        private void InitModelNotFound(string storedModelkind)
        {
            suppressModelKind = true;
            ModelKind = storedModelkind;
            suppressModelKind = false;
            // Builds the editor for the stored kind, then clears every parameter list, so a
            // missing model shows no parameters. ModelSource is not set to the legacy marker here,
            // so the model text usually reads "not found".
            UpdateModelByKind(false);
            UpdateModelQuickType();
            UpdateStressDeviceType();

            Parameters.Clear();
            ModelParameters.Clear();
            ComponentParameters.Clear();
            StressParameters.Clear();
        }

        private void InitModelByKind(string storedModelkind)
        {
            suppressModelKind = true;
            ModelKind = storedModelkind;
            suppressModelKind = false;
            // The legacy marker makes UpdateModelFileText show "model not required" and routes
            // later format changes to UpdateModelEditorByKind.
            ModelSource = Resources.Message_ModelLegacy;
            UpdateModelByKind(false);
            UpdateModelQuickType();
        }

        private void InitGenericComponent()
        {
            // Generic components keep their model file loaded, but the editor is built from the
            // kind and the text shown is the editor's netlist template.
            LoadModelFile();
            suppressModelKind = true;
            ModelKind = "Generic";
            suppressModelKind = false;
            UpdateModelEditorByKind(false);
            UpdateModelFileText();
            UpdateModelQuickType();
        }

        private void InitCurrentContolledSource(string componentName)
        {
            UpdateModelFromSimulationGenericsLibrary(componentName, false);
            UpdateModelQuickType();
            FixCurrentControlledSourcePins();
        }

        private void InitSource()
        {
            // A source already restored by LoadData is kept; only the default is replaced by one
            // inferred from the path.
            if (AttachedModelSource.Source != Models.AttachedModelSource.Default.Source)
            {
                return;
            }

            // Generic components
            if (string.IsNullOrEmpty(ModelKind) || 
                string.Equals(ModelKind, "Generic", StringComparison.OrdinalIgnoreCase) ||
                string.IsNullOrEmpty(ModelSource) ||
                string.Equals(ModelSource, ModelCacheLocation, StringComparison.OrdinalIgnoreCase))
            {
                AttachedModelSource = new AttachedModelSource(Models.ModelSource.Local, string.Empty);
                return;
            }

            // Server cached files
            if (SimUtils.IsVaultCacheFile(ModelSource))
            {
                AttachedModelSource = new AttachedModelSource(Models.ModelSource.Server, string.Empty);
                return;
            }

            // integrated lib
            if (!string.IsNullOrEmpty(GetIntLibName(ModelSource)))
            {
                AttachedModelSource = new AttachedModelSource(Models.ModelSource.Library, string.Empty);
                return;
            }

            // placed from managed library
            string libraryName = repository.GetSourceLibraryName();
            // Managed placements map to the server, with the library name as vault, or to the
            // other managed source when the repository identifies its content vault by that name.
            if (repository.IsPlacedFromManagedSource())
            {
                AttachedModelSource = SimUtils.IsMelnotroContentVault(libraryName)
                    ? new AttachedModelSource(Models.ModelSource.Octopart, string.Empty)
                    : new AttachedModelSource(Models.ModelSource.Server, libraryName);
                return;
            }

            // catch when loading model from diskLibs
            if (!string.IsNullOrEmpty(libraryName) && ModelSource.EndsWith(libraryName))
            {
                AttachedModelSource = new AttachedModelSource(Models.ModelSource.Library, string.Empty);
                return;
            }
        }

        private void FixCurrentControlledSourcePins()
        {
            // sym file's pin names used old lib's pin orders, fix pin orders here 
            foreach (PartModel part in Parts)
            {
                ObservableCollectionEx<string> pins = part.Pins.FirstOrDefault()?.AvailableModelPinNames;
                // When the first pin's list has fewer than five names the whole method stops, so
                // later parts are also left as they are.
                if (pins?.Count < 5)
                {
                    return;
                }

                foreach (PinModel pin in part.Pins)
                {
                    // Swaps names 1 and 3 and names 2 and 4, leaving 0. With names [a,b,c,d,e], a
                    // pin mapped to b becomes d, d becomes b, c becomes e, and e becomes c; the
                    // else-if chain swaps each pin only once.
                    if (string.Equals(pin.ModelPin, pins[1], StringComparison.OrdinalIgnoreCase))
                    {
                        pin.ModelPin = pins[3];
                    }
                    else if (string.Equals(pin.ModelPin, pins[2], StringComparison.OrdinalIgnoreCase))
                    {
                        pin.ModelPin = pins[4];
                    }
                    else if (string.Equals(pin.ModelPin, pins[3], StringComparison.OrdinalIgnoreCase))
                    {
                        pin.ModelPin = pins[1];
                    }
                    else if (string.Equals(pin.ModelPin, pins[4], StringComparison.OrdinalIgnoreCase))
                    {
                        pin.ModelPin = pins[2];
                    }
                }
            }
        }

        private void UpdateModelFromLib(bool resetParameterValues)
        {
            // LoadModelFile may replace ModelSource with the path where the file was actually
            // found, before the editor reads the content.
            LoadModelFile();
            UpdateModelEditorFromLib(resetParameterValues);
            UpdateModelFileText();
            // The kind comes from the editor just built; a null result is stored as empty, which
            // makes IsModelSelected false.
            string modelKind = ModelKindsHandler.GetModelKindByLegacyKind(ModelEditor.ModelKind, ModelEditor.ModelSubKind);
            suppressModelKind = true;
            ModelKind = modelKind ?? string.Empty;
            suppressModelKind = false;
        }

        private void UpdateModelByKind(bool resetParameterValues)
        {
            // The repository's model file is cleared, so UpdateModelFileText can only show the
            // netlist template (Generic) or a fixed message.
            ClearModelFile();
            UpdateModelEditorByKind(resetParameterValues);
            UpdateModelFileText();
        }

        public void UpdateModelFromSimulationGenericsLibrary(string componentName, bool resetParameterValues)
        {
            ModelCacheLocation = string.Empty;
            UseIntegratedLibrary = false;
            // Both the library and the path are the generics library file, so ModelLocation finds
            // the .IntLib extension and shows the generic-components message, and ModelDisplayName
            // then shows the component name.
            libraryIdentifier = "Simulation Generic Components.IntLib";

            ModelSource = "Simulation Generic Components.IntLib";
            ModelName = SimulationGenericsHandler.GetGenericSimModelNameByCompName(componentName);
            modelType = -1;
            AttachedModelSource = new AttachedModelSource(Models.ModelSource.Library, string.Empty);

            UpdateModelFromLib(resetParameterValues);
        }

        private void UpdateModelFileText()
        {
            // Generic models show their netlist template rather than file content.
            if (string.Equals(ModelKind, "Generic", StringComparison.OrdinalIgnoreCase))
            {
                ModelFile = ModelEditor.NetlistTemplate;
                return;
            }

            if (repository.IsModelFileNotEmpty())
            {
                string modelFileContent = repository.GetModelFileContent();
                // Only the named model and what it depends on are taken from the file content.
                ModelFile = SimDataEngineImports.ExtractModelWithDependencies(modelFileContent, ModelName, -1);
                return;
            }

            // Without file content, the legacy marker means no model is needed; any other path
            // means the model is missing.
            if (string.Equals(ModelSource, Resources.Message_ModelLegacy, StringComparison.OrdinalIgnoreCase))
            {
                ModelFile = Resources.Message_ModelNotRequired;
            }
            else
            {
                ModelFile = Resources.Message_ModelNotFound;
            }
        }

        private void UpdateModelQuickType()
        {
            // The flag keeps the setter from reloading a generic component while the quick type is
            // only being derived.
            suppressModelQuickType = true;
            string genericComp = SimulationGenericsHandler.GetCompNameByModelName(ModelName);
            if (!string.IsNullOrEmpty(genericComp))
            {
                // A model name that belongs to a generic component uses that component's
                // quick-access type.
                ModelQuickType = SimulationGenericsHandler.GetQuickAccessModelTypeByCompName(genericComp);
            }
            else if (string.Equals(ModelKind, "Generic", StringComparison.OrdinalIgnoreCase))
            {
                string genericModel = Resources.ModelType_ModelTemplate;
                if (!string.IsNullOrEmpty(ModelEditor?.SpicePrefix))
                {
                    // For example, a Generic model whose SPICE prefix is "R" gets the template
                    // entry followed by " (R)", one of the lettered entries listed in
                    // SetAvailableModelTypes.
                    genericModel = genericModel + " (" + ModelEditor.SpicePrefix + ")";
                }
                ModelQuickType = genericModel;
            }
            else
            {
                // Any other model is a subcircuit when its SPICE prefix is "X", compared without
                // case, and a plain SPICE model otherwise.
                bool isSubckt = string.Equals(ModelEditor.SpicePrefix, "X", StringComparison.OrdinalIgnoreCase);
                ModelQuickType = isSubckt ? Resources.ModelType_SpiceSubcircuit : Resources.ModelType_SpiceModel;
            }
            suppressModelQuickType = false;
        }

        private void UpdateStressDeviceType()
        {
            // Op amp and transformer quick types pick their device type directly; every other case
            // asks the repository, based on the current editor.
            if (string.Equals(ModelQuickType, "Opamp", StringComparison.OrdinalIgnoreCase))
            {
                StressDeviceType = SmokeDeviceType.OpAmp3;
            }
            else if (string.Equals(ModelQuickType, "Transformer", StringComparison.OrdinalIgnoreCase))
            {
                StressDeviceType = SmokeDeviceType.Transformer;
            }
            else
            {
                StressDeviceType = repository.GetStressDeviceType(ModelEditor);
            }
        }

        private void LoadModelFile()
        {
            // With no model name nothing is loaded, and ModelSource keeps its value.
            if (!string.IsNullOrEmpty(ModelName))
            {
                repository.LoadModelFile(UseIntegratedLibrary, libraryIdentifier, ModelName, modelSource);
                ModelSource = repository.GetModelFoundInPath(ModelName);
            }
        }

        private void ClearModelFile()
        {
            repository.ClearModelFile();
        }

        private void UpdateModelEditorByKind(bool resetParameterValues)
        {
            ModelEditor = repository.GetModelEditor(this, ModelKind, Syntax, resetParameterValues);
        }

        private void UpdateModelEditorFromLib(bool resetParameterValues)
        {
            string modelFileContent = repository.IsModelFileNotEmpty() ? repository.GetModelFileContent() : string.Empty;
            // The editor is built from the library model's name, type and file content (empty when
            // no file is loaded) under the current syntax.
            ModelEditor = repository.GetModelEditor(this, ModelName, modelType, modelFileContent, Syntax, resetParameterValues);
        }

        private void UpdateParameters()
        {
            // All three lists are cleared before refilling, so parameters from the previous editor
            // never linger.
            Parameters.Clear();
            ModelParameters.Clear();
            ComponentParameters.Clear();
            Parameters.AddRange(repository.GetParameters(this));
            foreach (ParameterModel parameter in Parameters)
            {
                // Only parameters typed as Model go to the model group; every other type is
                // treated as a component parameter.
                if (parameter.Type == ParameterModelType.Model)
                {
                    ModelParameters.Add(parameter);
                }
                else
                {
                    ComponentParameters.Add(parameter);
                }
            }
        }

        private void UpdateStressParameters(SmokeDeviceType deviceType)
        {
            IList<ParameterModel> parameters = repository.GetStressParameters(this, deviceType);
            StressParameters.ReplaceAllSuppressChangeEvents(parameters);
        }

        private void UpdateStressPins(SmokeDeviceType deviceType, bool resetPortMap)
        {
            // The repository receives the current pins along with the reset flag and returns the
            // new list, which replaces the contents.
            IList<PinModel> pins = repository.GetStressPins(this, StressPins, deviceType, resetPortMap);
            StressPins.ReplaceAllSuppressChangeEvents(pins);
        }

        private void UpdateParts()
        {
            // The selected part number survives a rebuild when still in range. With
            // CurrentPartNumber 3 and two new parts, index 2 is out of range and the first part is
            // chosen; CurrentPartNumber itself is left unchanged.
            int currentPartIndex = CurrentPartNumber - 1;
            Parts = new ObservableCollectionEx<PartModel>(repository.GetParts(ModelEditor));
            CurrentPart = (currentPartIndex >= 0 && currentPartIndex < Parts.Count) ? Parts[currentPartIndex] : Parts.FirstOrDefault();
        }

        private void TrackModelSelection()
        {
            // For example, a library selection is reported as "BrowseModel.Source.Library"; an
            // unlisted source leaves the suffix empty.
            string feature = "BrowseModel.Source." + GetSourceNameForAnalytics(Source);
            TrackFeature(feature);
        }

        private void TrackModelQuickType()
        {
            string feature = "ChooseModelType." + ModelQuickType;
            TrackFeature(feature);
        }

        private void TrackFormatType()
        {
            // For example, MixedSim is reported as "FormatType.MixedSim"; Unknown gives a name
            // with an empty suffix.
            string feature = "FormatType." + GetFormatTypeNameForAnalytics(CurrentFormatType);
            TrackFeature(feature);
        }

        private void TrackFeature(string feature)
        {
            DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor().TrackFeature("Simulation.UI.SimModel", feature);
        }

        private string GetSourceNameForAnalytics(ModelSource source)
        {
            switch (source)
            {
                case Models.ModelSource.Local:
                    return "Local";
                case Models.ModelSource.Library:
                    return "Library";
                case Models.ModelSource.Server:
                    return "Server";
                case Models.ModelSource.Octopart:
                    return "Octopart";
                default:
                    return string.Empty;
            }
        }

        private string GetFormatTypeNameForAnalytics(ModelFormatType formatType)
        {
            switch (formatType)
            {
                case ModelFormatType.MixedSim:
                    return "MixedSim";
                case ModelFormatType.LTSpice:
                    return "LTSpice";
                case ModelFormatType.PSpice:
                    return "PSpice";
                default:
                    return string.Empty;
            }
        }

        private void TrySmartPortMapping()
        {
            // Runs with the editor, parts, name and model text current at the moment of the call,
            // so callers run it after the model is rebuilt.
            repository.TrySmartPortMapping(ModelEditor, Parts, ModelName, ModelFile);
        }

        public async Task<ModelSearchResult> TryFindModelAsync(string searchName, System.Threading.CancellationToken cancellationToken, ModelSource source)
        {
            // Searching is supported only by the schematic repository; any other repository
            // returns the empty result.
            SchRepository schRepository = repository as SchRepository;
            if (schRepository == null)
            {
                return ModelSearchResult.EmptyResult;
            }

            // Pin-based search is limited to single-part components, since only the current part's
            // pin names are sent.
            if (Parts.Count > 1)
            {
                return ModelSearchResult.EmptyResult;
            }

            List<string> pinNames = repository.GetPinNamesForPart(CurrentPart);
            // Properties change only after the search completes, and only when it succeeds.
            ModelSearchResult result = await schRepository.TryFindModelAsync(searchName, pinNames, cancellationToken, source);

            if (result.Success)
            {
                ModelCacheLocation = string.Empty;
                UseIntegratedLibrary = false;
                libraryIdentifier = result.ModelSelectionResult.LibraryIdentifier;
                ModelSource = result.ModelSelectionResult.ModelPath;
                ModelName = result.ModelSelectionResult.ModelName;
                modelType = result.ModelSelectionResult.ModelType;
                AttachedModelSource = new AttachedModelSource(source, source == Models.ModelSource.Server ? SimUtils.GetLoggedinVaultName() : string.Empty);

                // Unlike DoSelectModel, a found model always resets parameter values, and its pin
                // order is written to the current part; no validation or analytics run here.
                UpdateModelFromLib(true);
                repository.SetPinOrderForPart(CurrentPart, result.PinOrder);
                return result;
            }

            return ModelSearchResult.EmptyResult;
        }
    }
}
