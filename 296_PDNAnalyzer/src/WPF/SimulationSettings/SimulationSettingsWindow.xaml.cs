/*
 * Drives the simulation settings dialog. Init takes a clone of the simulator's live settings and
 * gives that one instance to the misc, conductors and limits tab view models, which edit it in
 * place. Apply records how the clone differs from the live settings, copies its fields into them,
 * marks the template modified and closes the window; Cancel only closes it and leaves the clone
 * unused. Reset and Load give a new instance to all three tabs. Init must be called before any
 * command, since each command uses the stored window or simulator.
 */
using Melnotro.Controls.Wpf;
using PDNA.Common;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.WPF.SimulationSettings;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Input;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using Window = Melnotro.Controls.Wpf.Window;

namespace PDNAnalyzer.WPF.SimulationSettings
{
    public class SimulationSettingsWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Extension text without its leading dot; the dialog filters add "*." in front of it.
        /// </summary>
        const string SettingsFileFilter = "pnda.settings";

        #region Fields

        SimulationSettingsWindow ownView;

        SimulatorManager simulator;

        #endregion Fields


        #region Constructors

        public SimulationSettingsWindowViewModel()
        {
            // Starts at no obsolescence; each Apply merges into it the result of comparing the
            // live settings with the edited clone.
            TotalObsolescence = SimulationSettingsBase.ObsolescenceType.NoObsoleted;

            MiscTabDataContext = new MiscTabViewModel(this);
            ConductorsTabDataContext = new ConductorsTabViewModel(this);
            LimitsTabDataContext = new LimitsTabViewModel(this);

            CancelCommand = new PDNA.Common.RelayCommand(CancelCommandClick);
            ApplyCommand = new PDNA.Common.RelayCommand(ApplyCommandClick);
            ResetToDefaultSettingsCommand = new PDNA.Common.RelayCommand(ResetToDefaultSettingsCommandClick);
            LoadSettingsCommand = new PDNA.Common.RelayCommand(LoadSettingsCommandClick);
            SaveSettingsCommand = new PDNA.Common.RelayCommand(SaveSettingsCommandClick);
        }



        #endregion Constructors


        #region Properties

        /// <summary>
        /// Computed from the three tabs, so it raises no change notification of its own;
        /// UpdateButtons raises one for it. The misc tab always reports true.
        /// </summary>
        public bool AvailableToApply => ConductorsTabDataContext.AvailableToApply
                                        && LimitsTabDataContext.AvailableToApply
                                        && MiscTabDataContext.AvailableToApply;

        public SimulationSettingsBase.ObsolescenceType TotalObsolescence { get; private set; }

        public ICommand ResetToDefaultSettingsCommand { get; }

        public ICommand LoadSettingsCommand { get; }

        public ICommand SaveSettingsCommand { get; }

        public ICommand CancelCommand { get; }

        public ICommand ApplyCommand { get; }

        public MiscTabViewModel MiscTabDataContext { get; }
        public ConductorsTabViewModel ConductorsTabDataContext { get; }
        public LimitsTabViewModel LimitsTabDataContext { get; }

        #endregion Properties

        #region Methods

        public void Init(SimulationSettingsWindow ownView, SimulatorManager simulator)
        {
            this.ownView = ownView;
            this.simulator = simulator;

            // The tabs edit this copy, not the live settings, so nothing reaches the simulator
            // until Apply.
            Data.Settings.SimulationSettings settingsClone = this.simulator.Settings.Clone(this.simulator);
            MiscTabDataContext.Init(settingsClone);
            ConductorsTabDataContext.Init(settingsClone);
            LimitsTabDataContext.Init(settingsClone);
        }

        private void CancelCommandClick()
        {
            CloseSelfWindow();
        }

        private void ApplyCommandClick()
        {

            // A property cannot be passed by ref, so the total is copied to a local, merged with
            // the comparison result, and stored back.
            var totalObsolescence = TotalObsolescence;
            SimulationSettingsBase.AddObsolence(ref totalObsolescence, simulator.Settings.Compare(ConductorsTabDataContext.SettingsClone));
            TotalObsolescence = totalObsolescence;

            // Reads the clone through the conductors tab, which holds the same instance as the
            // other tabs after Init, Reset or Load.
            simulator.Settings.ApplyFieldsFrom(ConductorsTabDataContext.SettingsClone);
            simulator.TemplateModified = true;

            CloseSelfWindow();
        }

        private void CloseSelfWindow()
        {
            ownView.Hide();
            ownView.Close();
        }

        private void ResetToDefaultSettingsCommandClick()
        {
            // Resets the current clone, then gives all three tabs a new clone of the reset values;
            // the misc tab's Init refreshes its displayed selections from that clone.
            ConductorsTabDataContext.SettingsClone.Reset();

            Data.Settings.SimulationSettings settingsClone = ConductorsTabDataContext.SettingsClone.Clone(simulator);
            MiscTabDataContext.Init(settingsClone);
            ConductorsTabDataContext.Init(settingsClone);
            LimitsTabDataContext.Init(settingsClone);
        }

        public void Refresh()
        {
            MiscTabDataContext.Refresh();
            ConductorsTabDataContext.Refresh();
            LimitsTabDataContext.Refresh();
        }

        [SuppressMessage("Maintainability", "CA1507:Use nameof to express symbol names", Justification = "<Pending>")]
        public void UpdateButtons()
        {
            OnPropertyChanged("AvailableToApply");
        }

        [SuppressMessage("Style", "IDE0063:Use simple 'using' statement", Justification = "<Pending>")]
        private void LoadSettingsCommandClick()
        {
            // Stays null when the dialog is cancelled, the chosen file is missing or reading
            // fails; in those cases the tabs keep their current clone.
            Data.Settings.SimulationSettings settingsClone = null;
            try
            {
                using (var open = new System.Windows.Forms.OpenFileDialog())
                {
                    var currentDoc = PDNA.Services.PDNAServiceProvider.ADService.GetCurrentProject();
                    var projectOption = CSharpPlugin.PDNAnalyzerServerModule.PDNServerOptions.GetProjectOption(currentDoc.DM_ProjectFullPath());
                    var lastOpenedFolder = projectOption.DefaultConfigFolder;
                    if (Directory.Exists(lastOpenedFolder))
                        open.InitialDirectory = lastOpenedFolder;
                    else
                        open.InitialDirectory =Path.GetDirectoryName(currentDoc.DM_ProjectFullPath());
                    // Builds a description|pattern filter from SettingsFileFilter.
                    open.Filter = "*." + SettingsFileFilter + "| *." + SettingsFileFilter;

                    if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string filename = open.FileName;
                        if (!File.Exists(filename))
                        {
                            return;
                        }

                        // The current simulator is attached to the loaded settings before any tab
                        // sees them.
                        using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                        {
                            settingsClone = Data.Settings.SimulationSettings.LoadFromStream(fs);
                            settingsClone.SetSimulator(simulator);
                        }

                        // The folder is remembered only after a successful load, because an
                        // exception skips this line.
                        projectOption.DefaultConfigFolder = Path.GetDirectoryName(open.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from reading the project options, opening the file or loading the
                // settings stream are shown to the user instead of propagating.
                MessageBox.Show(ex.Message, "Error!");
            }

            if (settingsClone != null)
            {
                MiscTabDataContext.Init(settingsClone);
                ConductorsTabDataContext.Init(settingsClone);
                LimitsTabDataContext.Init(settingsClone);
            }
        }

        [SuppressMessage("Style", "IDE0063:Use simple 'using' statement", Justification = "<Pending>")]
        private void SaveSettingsCommandClick()
        {
            try
            {
                using (var save = new System.Windows.Forms.SaveFileDialog())
                {
                    var projectOption = CSharpPlugin.PDNAnalyzerServerModule.PDNServerOptions.GetProjectOption(simulator.Project.DM_ProjectFullPath());
                    var lastSavedFolder = projectOption.DefaultConfigFolder;
                    // Uses the folder last used for this project first, then the simulator's
                    // default config folder; if neither exists, the dialog keeps its own initial
                    // directory.
                    if (Directory.Exists(lastSavedFolder))
                        save.InitialDirectory = lastSavedFolder;
                    else if (Directory.Exists(simulator.GetDefaultConfigFolder()))
                        save.InitialDirectory = simulator.GetDefaultConfigFolder();
                    save.Filter = "*." + SettingsFileFilter + "| *." + SettingsFileFilter;
                    save.FileName = simulator.Name;

                    if (save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Stored before the write, so the folder is remembered even if creating or
                        // writing the file then throws.
                        projectOption.DefaultConfigFolder = Path.GetDirectoryName(save.FileName);
                        // FileMode.Create overwrites any existing file with that name.
                        using (FileStream fs = new FileStream(save.FileName, FileMode.Create, FileAccess.Write))
                        {
                            ConductorsTabDataContext.SettingsClone.SaveToStream(fs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error!");
            }
        }

        #endregion Methods
    }

    public partial class SimulationSettingsWindow : Window
    {
        public SimulationSettingsWindow()
        {
            // Sets the startup position before InitializeComponent. The view model is not created
            // here and must receive this window through its Init.
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
        }
    }
}
