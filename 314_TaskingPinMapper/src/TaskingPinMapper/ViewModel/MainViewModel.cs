/*
 * Drives a wizard that reads a pin configuration file, looks up matching library components, lets
 * the user pick one and set up a target sheet, then generates content on that sheet. Next and
 * Previous step through ViewMode values with a switch, and each forward step does its work before
 * it changes CurrentViewMode, so a failure leaves the user on the same step. The shared state is
 * schInfo, which DefineComponents builds and SetComponent and ConfigComponentPins then fill in,
 * together with the lazily built Settings that Place reads. CanNext, CanPrevious and IsLastStep
 * are set by hand in every transition and property setter, and they gate the navigation commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using SCH;
using System.Windows.Forms;
using TaskingPinMapper.Common;
using TaskingPinMapper.Model;
using TaskingPinMapper.Model.Config;
using TaskingPinMapper.Model.Genetate;
using TaskingPinMapper.Model.InputModel;
using TaskingPinMapper.Model.Search;
using TaskingPinMapper.TaskingAPI;

namespace TaskingPinMapper.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        private readonly PinMappingsManager pinMappingsManager;
        private readonly ComponentManager componentPinManager;
        private readonly SearchLibManager searchLibManager;
        private readonly FileManager fileManager;

        private ViewMode currentViewMode;
        private bool isBusy;
        private bool canNext;
        private bool canPrevious;
        private bool isLastStep;
        private string pinsConfigFilePath;
        private ObservableCollectionEx<SearchInfo> searchResult;
        private SearchInfo selectedComponent;
        /// <summary>
        /// Parsed configuration plus the chosen component, rebuilt each time the first step
        /// advances.
        /// </summary>
        private SchInfo schInfo;
        private ObservableCollectionEx<string> configResentFilePath;
        private WizardSettings settings;
        private ObservableCollectionEx<ComboBoxItem> localizedWireTypesList;
        private List<WireTypes> wireTypesList;
        private ICommand moveNextCommand;
        private ICommand movePreviousCommand;
        private ICommand selectPinConfigCommand;
        private ICommand installLibraryCommand;
        private ICommand selectComponentCommand;
        private ICommand selectSheetFilePathCommand;


        /// <summary>
        /// CanNext starts true, so the first step can be left at once. When no path is given, the
        /// mode keeps the enum's default value.
        /// </summary>
        public MainViewModel(string pinCfgFilePath)
        {
            this.pinMappingsManager = new PinMappingsManager();
            this.componentPinManager = new ComponentManager();
            this.searchLibManager = new SearchLibManager();
            this.fileManager = new FileManager();
            this.canNext = true;
            this.pinsConfigFilePath = pinCfgFilePath;

            if(!string.IsNullOrEmpty(PinsConfigFilePath))
                this.currentViewMode = ViewMode.SelectPinConfig;
        }

        #region Properties

        public string PinsConfigFilePath
        {
            get { return this.pinsConfigFilePath; }
            set
            {
                // Changing the file makes any parsed configuration stale, so schInfo is cleared.
                // On the first step an empty path disables Next, and on any other step Next stays
                // enabled.
                if (this.pinsConfigFilePath != value)
                {
                    this.pinsConfigFilePath = value;
                    this.OnPropertyChanged(nameof(PinsConfigFilePath));

                    CanNext = !string.IsNullOrEmpty(this.pinsConfigFilePath) ||  this.CurrentViewMode != ViewMode.SelectPinConfig;
                    this.schInfo = null;
                }
            }
        }

        public bool IsBusy
        {
            get { return this.isBusy; }
            set
            {
                if (this.isBusy != value)
                {
                    this.isBusy = value;
                    OnPropertyChanged(nameof(IsBusy));
                }
            }
        }

        public bool CanNext
        {
            get { return this.canNext; }
            set
            {
                if (this.canNext != value)
                {
                    this.canNext = value;
                    OnPropertyChanged(nameof(CanNext));
                }
            }
        }

        public bool CanPrevious
        {
            get { return this.canPrevious; }
            set
            {
                if (this.canPrevious != value)
                {
                    this.canPrevious = value;
                    OnPropertyChanged(nameof(CanPrevious));
                }
            }
        }

        /// <summary>
        /// Unlike the other flags, this raises PropertyChanged even when the value does not change.
        /// </summary>
        public bool IsLastStep
        {
            get { return this.isLastStep; }
            set {
                this.isLastStep = value;
                OnPropertyChanged(nameof(IsLastStep));
            }
        }

        public ViewMode CurrentViewMode
        {
            get => this.currentViewMode;
            set
            {
                if (this.currentViewMode != value)
                {
                    this.currentViewMode = value;
                    OnPropertyChanged(nameof(CurrentViewMode));
                }
            }
        }

        public ObservableCollectionEx<string> ResentFilePathes
        {
            // Loaded from the file manager on first read. The setter raises no notification.
            get { return this.configResentFilePath ?? (this.configResentFilePath = new ObservableCollectionEx<string>(this.fileManager.LoadResentFilePathes())); }
            set { this.configResentFilePath = value; }
        }

        public ObservableCollectionEx<SearchInfo> SearchResult
        {
            get { return this.searchResult ?? (this.searchResult = new ObservableCollectionEx<SearchInfo>()); }
            set
            {
                if (this.searchResult != value)
                {
                    this.searchResult = value;
                    OnPropertyChanged(nameof(SearchResult));
                }
            }
        }

        public SearchInfo SelectedComponent
        {
            get { return this.selectedComponent; }
            set
            {
                // The object casts force a reference comparison, so a new SearchInfo with equal
                // contents still counts as a change.
                if ((object)this.selectedComponent != (object)value)
                {
                    this.selectedComponent = value;
                    OnPropertyChanged(nameof(SelectedComponent));

                    // Next becomes available only while a component is selected. The selection is
                    // then placed into SearchResult when it is missing from it.
                    CanNext = this.selectedComponent is object;
                    ActualizeSearchResult();
                    this.OnPropertyChanged(nameof(SelectedComponentName));
                }
            }
        }

        /// <summary>
        /// Built by LoadSettings on first access, which queries the host workspace for a default
        /// sheet folder.
        /// </summary>
        public WizardSettings Settings => this.settings ?? (this.settings = LoadSettings());

        /// <summary>
        /// The four wire handling choices offered in the UI, kept in this order for the localized
        /// combo box list below.
        /// </summary>
        public List<WireTypes> WireTypesList => this.wireTypesList ?? (this.wireTypesList = new List<WireTypes>() {
                                                                                           WireTypes.Ignore,
                                                                                           WireTypes.NoErc,
                                                                                           WireTypes.IndividualPort,
                                                                                           WireTypes.GroupPort
                                                                                       });
        public ObservableCollectionEx<ComboBoxItem> LocalizedWireTypesList => this.localizedWireTypesList ?? (this.localizedWireTypesList = new ObservableCollectionEx<ComboBoxItem>(LocalizedExtensions.GetLocalizedComboBoxItemByEnumNames(WireTypesList)));
        /// <summary>
        /// Keeps the default sheet file name in step with the designator.
        /// </summary>
        public string ComponentDesignator
        {
            get => Settings == null ? string.Empty : Settings.Designator;
            set
            {
                if (Settings == null)
                    return;

                // The name is built from the old designator before it is overwritten. If the sheet
                // path still ends with that name, it is rebuilt from the new designator, so a path
                // the user chose is left as it is. This setter raises no change notification.
                var name = WizardSettings.CreateComponentName(Settings.Designator);

                Settings.Designator = value;

                if (Settings.SheetFilePath.EndsWith(name))
                    Settings.SheetFilePath = Settings.SheetFilePath.Replace(name, WizardSettings.CreateComponentName(Settings.Designator));
            }
        }
                                                                                       
                                                                                       
        public bool IsMetricUnitSystem
        {
            // Maps true to the metric unit system and false to imperial.
            get => Settings == null ? false : Settings.Unit == Rt_Schematic.TUnitSystem.eMetric;
            set
            {
                if (Settings == null)
                    return;

                Settings.Unit = value ? Rt_Schematic.TUnitSystem.eMetric : Rt_Schematic.TUnitSystem.eImperial;
            }
        }

        public string SelectedComponentName => this.SelectedComponent is null ? string.Empty : this.SelectedComponent.Name;
        /// <summary>
        /// These three read Settings directly and are re-announced by Next when the Place step
        /// opens.
        /// </summary>
        public string LocalizedInputPinsWiteType => this.Settings.InputPinsWiteType.GetLocalizedEnumName();
        public string LocalizedIoPinsWiteType => this.Settings.IoPinsWiteType.GetLocalizedEnumName();
        public string LocalizedSpecialFuncPinsWiteType => this.Settings.SpecialFuncPinsWiteType.GetLocalizedEnumName();

        #endregion

        #region Commands

        #region Navigation

        /// <summary>
        /// The command's can-execute test reads CanNext, and the Previous command reads CanPrevious
        /// in the same way.
        /// </summary>
        public ICommand MoveNextCommand => this.moveNextCommand ?? (this.moveNextCommand = new SimpleCommand(Next, () => this.CanNext));

        public void Next()
        {
            DoNavigation(() =>
            {
                switch (this.currentViewMode)
                {
                    // Parses the config and searches for components, then disables Next until a
                    // component is picked through SelectedComponent.
                    case ViewMode.SelectPinConfig:
                        DefineComponents();
                        this.CurrentViewMode = ViewMode.SelectComponent;
                        this.CanPrevious = true;
                        this.CanNext = false;
                        break;

                    case ViewMode.SelectComponent:
                        this.CurrentViewMode = ViewMode.ConfigureSheet;
                        break;

                    case ViewMode.ConfigureSheet:
                        // Builds the component info from the selection, then re-announces Settings
                        // and the wire type texts so the summary step shows current values.
                        SetComponent();
                        this.CurrentViewMode = ViewMode.Place;

                        this.CanNext = true;
                        this.OnPropertyChanged(nameof(Settings));
                        this.OnPropertyChanged(nameof(LocalizedInputPinsWiteType));
                        this.OnPropertyChanged(nameof(LocalizedIoPinsWiteType));
                        this.OnPropertyChanged(nameof(LocalizedSpecialFuncPinsWiteType));
                        this.IsLastStep = true;
                        break;

                    // Pin configuration must run before Place, because Place reads the model that
                    // FillPins has filled.
                    case ViewMode.Place:
                        ConfigComponentPins();
                        Place();
                        this.CurrentViewMode = ViewMode.Finish;
                        break;
                }
            });
        }

        public ICommand MovePreviousCommand => this.movePreviousCommand ?? (this.movePreviousCommand = new SimpleCommand(Previous, () => this.CanPrevious));

        /// <summary>
        /// There is no case for the first step or for Finish, so Previous does nothing there.
        /// </summary>
        public void Previous()
        {
            DoNavigation(() =>
            {
                switch (this.currentViewMode)
                {
                    case ViewMode.SelectComponent:
                        this.CurrentViewMode = ViewMode.SelectPinConfig;
                        this.CanPrevious = false;
                        // With the mode now SelectPinConfig, this reduces to whether a config path
                        // is set.
                        this.CanNext = !string.IsNullOrEmpty(this.pinsConfigFilePath) || this.CurrentViewMode != ViewMode.SelectPinConfig;
                        break;

                    case ViewMode.ConfigureSheet:
                        this.CurrentViewMode = ViewMode.SelectComponent;
                        break;

                    // Leaving the summary step clears IsLastStep and enables Next again for the
                    // ConfigureSheet step.
                    case ViewMode.Place:
                        this.CanNext = true;
                        this.IsLastStep = false;
                        this.CurrentViewMode = ViewMode.ConfigureSheet;
                        break;
                }
            });
        }

        /// <summary>
        /// Sets IsBusy for the duration of the step and resets it in finally, even on failure. A
        /// null action is skipped.
        /// </summary>
        private void DoNavigation(Action navigationAction)
        {
            try
            {
                this.IsBusy = true;
                navigationAction?.Invoke();
            }
            catch (Exception e)
            {
                // Any exception, including the ApplicationException messages from ParseConfig and
                // CreateComponentInfo, is shown to the user instead of passed on.
                Melnotro.Controls.Wpf.MessageBox.Show(e.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally { this.IsBusy = false; }
        }

        #endregion

        public ICommand SelectPinConfigCommand => this.selectPinConfigCommand ?? (this.selectPinConfigCommand = new SimpleCommand(SelectPinConfig));

        /// <summary>
        /// Setting PinsConfigFilePath at the end updates CanNext and clears schInfo.
        /// </summary>
        private void SelectPinConfig()
        {
            var dialog = new OpenFileDialog
            {
                Filter = "Tasking Files (*.pincfg)|*.pincfg|All Files|*.*"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                if (string.IsNullOrEmpty(fileName))
                {
                    Melnotro.Controls.Wpf.MessageBox.Show("Please, select pins configuration file", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
                // A new path is added to the in-memory recent list without duplicates. It is saved
                // only when DefineComponents runs.
                if (!this.ResentFilePathes.Contains(fileName))
                {
                    this.ResentFilePathes.Add(fileName);
                }
                this.PinsConfigFilePath = fileName;
            }
        }

        public ICommand InstallLibraryCommand => this.installLibraryCommand ?? (this.installLibraryCommand = new SimpleCommand(InstallLibrary));

        private void InstallLibrary()
        {
            var dialog = new OpenFileDialog()
            {
                Filter = "Integrated Libraries (*.IntLib)|*.IntLib"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string libPath = dialog.FileName;

                if(string.IsNullOrEmpty(libPath))
                    return;

                this.InstalledLibrary(libPath);
            }
        }

        /// <summary>
        /// Returns true only when the library manager reports a successful install. The search is
        /// then repeated against the devices of the current schInfo.
        /// </summary>
        public bool InstalledLibrary(string libPath)
        {
            this.IsBusy = true;
            try
            {
                bool installed = false;
                if (this.searchLibManager.InstallLibrary(libPath))
                {
                    this.SearchResult = new ObservableCollectionEx<SearchInfo>(this.SearchComponents());
                    installed = true;
                }
                return installed;
            }
            finally { this.IsBusy = false; }
        }


        public ICommand SelectComponentCommand => this.selectComponentCommand ?? (this.selectComponentCommand = new SimpleCommand(SelectComponent));

        /// <summary>
        /// Opens the library browser, pre-filled with the current selection when there is one. The
        /// ref arguments carry the user's choice back.
        /// </summary>
        private void SelectComponent()
        {
            IIntegratedLibraryManager libManager = EDP.Utils.LoadIntegratedLibraryManager();

            if (libManager == null)
                return;

            var libRefrence = string.Empty;
            var libPath = string.Empty;
            var libRelationPath = string.Empty;
            var footprintName = string.Empty;
            var symbolReferenceLocation = string.Empty;
            var footprintReferenceLocation = string.Empty;
            var selectedOption = 0;

            if (this.SelectedComponent is object)
            {
                libRefrence = this.SelectedComponent.Name;
                libPath = this.SelectedComponent.LibraryPath;
            }

            libManager.BrowseForComponentAndPart(ref libRefrence,
                                                    ref libRelationPath,
                                                    ref footprintName,
                                                    ref symbolReferenceLocation,
                                                    ref libPath,
                                                    ref footprintReferenceLocation,
                                                    ref selectedOption);

            // A result with an empty name or path leaves the selection unchanged. Because a new
            // SearchInfo is created each time, the setter fires, and ActualizeSearchResult reduces
            // SearchResult to this single entry.
            if (!string.IsNullOrEmpty(libRefrence) && !string.IsNullOrEmpty(libPath))
            {
                this.SelectedComponent = new SearchInfo()
                {
                    LibraryPath = libPath,
                    Name = libRefrence,
                    LibraryRelationPath = libRelationPath
                };
            }
        }

        public ICommand SelectSheetFilePathCommand => this.selectSheetFilePathCommand ?? (this.selectSheetFilePathCommand = new SimpleCommand(SelectSheetFilePath));

        private void SelectSheetFilePath()
        {
            var dialog = new OpenFileDialog
            {
                Filter = "Schematic Files (*.SchDoc)|*.SchDoc"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                if (string.IsNullOrEmpty(fileName))
                {
                    Melnotro.Controls.Wpf.MessageBox.Show("Please, select schematic file", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
                // Only the settings value changes here. No property change is raised.
                this.Settings.SheetFilePath = fileName;
            }
        }

        #endregion

        #region Core

        /// <summary>
        /// Saves the first five recent paths in list order, then parses the config into schInfo and
        /// searches for the devices it lists.
        /// </summary>
        private void DefineComponents()
        {
            this.fileManager.SaveResentFilePathes(this.ResentFilePathes.Take(5));
            
            this.schInfo = ParseConfig();

            this.SearchResult = new ObservableCollectionEx<SearchInfo>(SearchComponents());
        }

        private void SetComponent()
        {
            this.schInfo.CurrentComponentInfo = CreateComponentInfo();
        }

        /// <summary>
        /// Needs SetComponent to have stored CurrentComponentInfo. It copies the config path into
        /// Settings, attaches Settings to the model, then fills the model's pins with the
        /// component's pins and the pin mappings.
        /// </summary>
        private void ConfigComponentPins()
        {
            this.Settings.PinCfgFilePath = this.PinsConfigFilePath;
            this.schInfo.Model.Settings = this.Settings;

            var pins = this.componentPinManager.GetComponemtPins(this.schInfo.CurrentComponentInfo);
            this.schInfo.Model.FillPins(pins, this.pinMappingsManager);
        }

        /// <summary>
        /// Turns load failures into ApplicationException so DoNavigation can show them. IO errors
        /// keep their message, and any other failure is reported as a format error.
        /// </summary>
        private SchInfo ParseConfig()
        {
            if (string.IsNullOrEmpty(this.PinsConfigFilePath))
                throw new ApplicationException("Pins config file was not selected.");

            Model.InputModel.Tasking.pinSettings pins;
            try
            {
                pins = this.pinMappingsManager.LoadPinSettings(this.PinsConfigFilePath);
            }
            catch (IOException e)
            {
                throw new ApplicationException(e.Message);
            }
            catch (Exception e)
            {
                throw new ApplicationException($"Incorrect file format. {e.Message}");
            }
            // Converts the loaded pin settings into the schInfo used by the later steps.
            return this.pinMappingsManager.Transformation(pins);
        }

        private List<SearchInfo> SearchComponents()
        {
            return this.searchLibManager.SearchComponents(this.schInfo.Devices);
        }

        private void Place()
        {
            // Opens the sheet at SheetFilePath, or creates it, then generates content for the
            // chosen component and the filled model.
            var d = new DocumentManager().OpenOrCreateDocument(this.Settings.SheetFilePath);
            var ing = new TaskingPinMapper.Model.Genetate.SchGenerator(d, schInfo.CurrentComponentInfo, this.schInfo.Model);
            ing.Generate();
        }

        /// <summary>
        /// Does nothing when there is no selection or when the selection is already in the list by
        /// reference. Otherwise SearchResult is replaced with a list holding only the selection.
        /// </summary>
        private void ActualizeSearchResult()
        {
            if (this.SelectedComponent == null || this.SearchResult == null || this.SearchResult.Any(m => (object)m == (object)this.SelectedComponent))
                return;
            var m = new ObservableCollectionEx<SearchInfo>();
            m.Add(this.SelectedComponent);
            this.SearchResult = m;
        }

        /// <summary>
        /// Throws when nothing is selected. Otherwise it copies the library path, the name and the
        /// relative path into a new ComponentInfo.
        /// </summary>
        private ComponentInfo CreateComponentInfo()
        {
            if (this.SelectedComponent == null)
                throw new ApplicationException("Component was not selected.");

            return new ComponentInfo()
            {
                LibPath = this.SelectedComponent.LibraryPath,
                LibReference = this.SelectedComponent.Name,
                LibraryRelationPath = this.SelectedComponent.LibraryRelationPath
            };
        }

        private WizardSettings LoadSettings()
        {
            // Defaults are designator U1, all three wire types set to NoErc, and power pins
            // connected.
            var s = new WizardSettings { Designator = "U1", InputPinsWiteType = WireTypes.NoErc, IoPinsWiteType = WireTypes.NoErc, SpecialFuncPinsWiteType = WireTypes.NoErc, IsConnectPowerPins = true };

            // Uses the folder of the focused document if there is one, and otherwise the host's
            // all-users documents folder.
            string workspace = DXP.IDXPWorkSpaceHelper.DM_FocusedDocument(DXP.GlobalVars.DXPWorkSpace) == null ? DXP.IClientHelper.GetClientAPI(DXP.GlobalVars.Client).SpecialFolder_MelnotroAllUserDocuments() :
                                                                                                                  Path.GetDirectoryName(DXP.IDXPWorkSpaceHelper.DM_FocusedDocument(DXP.GlobalVars.DXPWorkSpace).DM_FullPath());

            // A null folder falls back to an empty string, which leaves just the component name.
            // ComponentDesignator relies on this trailing name.
            s.SheetFilePath = Path.Combine(workspace ?? string.Empty, WizardSettings.CreateComponentName(s.Designator));
            return s;
        }
        #endregion
    }
}
