/*
 * Backs the main analyzer panel: it holds the list of simulators, tracks which tree node is
 * selected, and exposes the commands that create, load, save, copy, delete, rename and run them.
 * Runs go through one BackgroundWorker that steps through the runnable simulators in turn and
 * reports a ProgressState for each one, which the UI thread applies. Log messages from any thread
 * are queued onto the dispatcher captured at construction. Layout switching stores row heights
 * from the view given to SetView, then asks the host GUI manager to resize the panel from those
 * heights.
 */
using DXP;

using PDN.ElementModel;
using PDN.SolverModel;

using PDNAnalyzer.Common;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.WPF.Dialogs;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows;
using System;
using System.IO;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Common.Helper;

namespace PDNAnalyzer.WPF.ViewModel
{
    /// <summary>
    /// The view model also serves as the log service given to every simulator model it creates or
    /// loads, so solver output ends up in LogData.
    /// </summary>
    public class MainViewModel : ViewModelBase, PDNA.Services.ILogService
    {
        private static readonly string DefaultSimulatorName = "Unnamed simulation";

        /// <summary>
        /// Built in the constructor with the same dispatcher and this instance. It is
        /// re-initialised whenever a new simulator becomes the one shown.
        /// </summary>
        public PDNAnalyzer.WPF.ResultTab.ResultTabViewModel ResultTabDataContext { get; }
        public PdnaMainUI OwnView { get; private set; }
        /// <summary>
        /// Resolves from the selected tree node: a simulator node gives itself and a network node
        /// gives its parent simulator. No selection, or any other node type, gives null.
        /// </summary>
        public SimulatorViewModel CurrentSimulator
        {
            get
            {
                if(selectedNode != null)
                if (selectedNode is SimulatorViewModel)
                {
                    return (SimulatorViewModel)selectedNode;
                }
                else if (selectedNode is NetworkViewModel)
                {
                    return ((NetworkViewModel)selectedNode).SimulatorViewModel;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the tree's top-level items. Commands add to it and remove from it, and the worker
        /// reads it through GetSimulatorsToRun.
        /// </summary>
        ObservableCollection<SimulatorViewModel> simulators;
        public ObservableCollection<SimulatorViewModel> Simulators { get { return simulators; } }

        /// <summary>
        /// Filled through OutputMessage on the dispatcher and cleared at the start of each run.
        /// </summary>
        ObservableCollection<LogItem> logData;
        public ObservableCollection<LogItem> LogData { get { return logData; } }

        public RT_Workspace.IProject Project { get { return PdnaProject.Project; } }

        /// <summary>
        /// Replaced as a whole object, never mutated in place, so each progress step raises a
        /// property change the UI can see.
        /// </summary>
        ProgressState progressState;
        /// <summary>
        /// Only one batch can run at a time, because RunWorkerAsync is only reachable when
        /// CanRunSimulation has seen IsBusy as false.
        /// </summary>
        BackgroundWorker batchRunner;
        public ProgressState ProgressState
        {
            get { return progressState; }
            set { SetProperty(ref progressState, value); }
        }

        private string analyzeButtonText;
        /// <summary>
        /// Backs SelectedNode and CurrentSimulator, and holds a SimulatorViewModel, a
        /// NetworkViewModel or null.
        /// </summary>
        private object selectedNode;
        private string analyzeButtonTooltip;
        /// <summary>
        /// Captures the dispatcher of the constructing thread, so the view model has to be created
        /// on the UI thread for the log updates to land there.
        /// </summary>
        private Dispatcher dispather = Dispatcher.CurrentDispatcher;

        private int selectedTabIndex;
        private bool useCompactLayoutMode;
        /// <summary>
        /// These three heights are written through clamping property setters and read by
        /// UpdateLayoutSize when the layout mode flips.
        /// </summary>
        double storedNormalVisualHeight;
        double storedNormalCanvasHeight;
        double storedCompactHeight;

        /// <summary>
        /// Order matters here: the result tab and the collections must exist before NewSimulation
        /// selects and initialises a simulator, and the worker is wired last. Any exception from
        /// CreateSimulatorModel propagates out of the constructor.
        /// </summary>
        public MainViewModel()
        {
            ResultTabDataContext = new ResultTab.ResultTabViewModel(dispather, this);
            simulators = new ObservableCollection<SimulatorViewModel>();
            logData = new ObservableCollection<LogItem>();
            NewSimulation();
            InitBackgroundRunner();
        }

        /// <summary>
        /// UseCompactLayoutMode and UpdateLayoutSize read OwnView, so this must be called before
        /// the layout mode is toggled.
        /// </summary>
        public void SetView(PdnaMainUI ownView)
        {
            this.OwnView = ownView;
        }

        /// <summary>
        /// Enables both progress reporting and cancellation. CanCancelSimulation depends on the
        /// cancellation flag set here.
        /// </summary>
        private void InitBackgroundRunner()
        {
            batchRunner = new BackgroundWorker();
            batchRunner.WorkerReportsProgress = true;
            batchRunner.WorkerSupportsCancellation = true;
            batchRunner.DoWork += BatchRunner_DoWork;
            batchRunner.ProgressChanged += BatchRunner_ProgressChanged;
            batchRunner.RunWorkerCompleted += BatchRunner_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs on the UI thread once the loop ends, whether it finished, was cancelled or threw.
        /// It clears the running mark, posts a 100% "Complete!" state, shows the visual tab if the
        /// current simulator has results and the message tab otherwise, then forces every command
        /// to re-query CanExecute so the analyze button text and state refresh.
        /// </summary>
        private void BatchRunner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ProgressState != null && ProgressState.RunningSimulatorVM != null)
            {
                ProgressState.RunningSimulatorVM.IsRunning = false;
            }

            ProgressState pstate = new ProgressState();
            pstate.IsIndeterminate = false;
            pstate.Percent = 100;
            pstate.ProgressMessage = "Complete!";
            pstate.RunningSimulatorVM = null;
            this.ProgressState = pstate;

            if (CurrentSimulator != null && CurrentSimulator.ResultExisted)
            {
                SelectVisualTab();
            }
            else
            {
                SelectMessageTab();
            }

            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Moves the running mark from the previous simulator to the one in the new state.
        /// UserState is always the ProgressState built in BatchRunner_DoWork, so RunningSimulatorVM
        /// is set.
        /// </summary>
        private void BatchRunner_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (ProgressState != null && ProgressState.RunningSimulatorVM != null)
            {
                ProgressState.RunningSimulatorVM.IsRunning = false;
            }
            this.ProgressState = (ProgressState)e.UserState;
            this.ProgressState.RunningSimulatorVM.IsRunning = true;
        }

        /// <summary>
        /// A simulator runs if it can run and is either enabled or is the current one, so the
        /// selected simulator always runs even when disabled. The query is lazy and is re-evaluated
        /// on every enumeration.
        /// </summary>
        private IEnumerable<SimulatorViewModel> GetSimulatorsToRun()
        {
            return Simulators.Where(x => x.CanRunSimulation() && (x.IsEnabled || x == CurrentSimulator));
        }

        /// <summary>
        /// Runs on the worker thread. Count() enumerates the lazy query once and foreach enumerates
        /// it again. Progress is reported before each simulator runs: with 4 to run, the reports
        /// are 0%, 25%, 50% and 75% with messages "Complete 0 / 4" through "Complete 3 / 4", and
        /// the final 100% comes from the completion handler.
        /// </summary>
        private void BatchRunner_DoWork(object sender, DoWorkEventArgs e)
        {
            IEnumerable<SimulatorViewModel> simulators = GetSimulatorsToRun();
            double percent = 0;
            int iterate = 0;
            int total = simulators.Count();
            foreach (SimulatorViewModel sim in simulators)
            {
                // With zero simulators the loop body never runs, so the division by total is never
                // reached.
                percent = iterate * 100.0 / total;
                // Cancellation is only checked between simulators. A simulator that is already
                // running is not stopped by this flag.
                if (batchRunner.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                else
                {
                    ProgressState pstate = new ProgressState();
                    // A single-simulator run has no useful intermediate percentage, so the bar is
                    // shown as indeterminate.
                    pstate.IsIndeterminate = (total == 1);
                    pstate.Percent = percent;
                    pstate.ProgressMessage = string.Format("Complete {0} / {1}", iterate, total);
                    pstate.RunningSimulatorVM = sim;
                    batchRunner.ReportProgress(Convert.ToInt32(percent), pstate);
                    // The iteration index is passed to the simulator along with the run request.
                    sim.RunSimulation(iterate);
                    iterate++;
                }
            }
        }

        /// <summary>
        /// Finds the first free " (n)" suffix starting at 1, comparing case-insensitively against
        /// every simulator name. With "Unnamed simulation (1)" and "unnamed simulation (2)"
        /// present, it returns "Unnamed simulation (3)". The bare base name is never returned.
        /// </summary>
        private string GeneratedNewCreatedSimulatorName(string basename)
        {
            int iterate = 1;
            string name = basename + string.Format(" ({0})", iterate);
            while (Simulators.Any(x => string.Equals(x.Name, name, StringComparison.InvariantCultureIgnoreCase)))
            {
                iterate++;
                name = basename + string.Format(" ({0})", iterate);
            }
            return name;
        }

        /// <summary>
        /// Uses the active board if there is one. Otherwise it looks for the board files in the
        /// current project and loads the board only when there is exactly one. Zero or several
        /// files throw NotImplementedException. The new simulator gets a unique default name, its
        /// state is built from the model, and logging is routed to this view model.
        /// </summary>
        private SimulatorViewModel CreateSimulatorModel()
        {
            RT_PCB.IPCB_Board board = PDNA.Services.PDNAServiceProvider.ADService.GetCurrentBoard();
            if (board == null)
            {
                RT_Workspace.IProject project = PDNA.Services.PDNAServiceProvider.ADService.GetCurrentProject();
                List<string> names = PDNA.Services.PDNAServiceProvider.ADService.GetProjectBoardFileNames(project);
                if (names.Count == 1)
                {
                    board = PDNA.Services.PDNAServiceProvider.ADService.GetPCBBoardFromFile(names[0]);
                }
                else
                {
                    throw new NotImplementedException("Not supported multiboard in one project");
                }
            }
            // A board file that fails to load leaves board null, and the method then returns null,
            // which NewSimulation ignores.
            if (board != null)
            {
                SimulatorManager man = new SimulatorManager(board);
                SimulatorViewModel sim = new SimulatorViewModel(this, man);
                sim.Name = GeneratedNewCreatedSimulatorName(DefaultSimulatorName);                

                // Sets LogService after SetStateFromModel, so anything logged while the state is
                // being built is not routed here.
                sim.SetStateFromModel(true);
                sim.Model.LogService = this;
                sim.FullyUpdateElementLayout();
                return sim;
            }

            return null;
        }

        #region New SimulatorModel
        /// <summary>
        /// Every command property below follows the same pattern: the RelayCommand is created on
        /// first read and the same instance is returned afterwards.
        /// </summary>
        ICommand newSimulationCommand;
        public ICommand NewSimulationCommand
        {
            get
            {
                if (newSimulationCommand == null)
                {
                    newSimulationCommand = new PDNA.Common.RelayCommand(
                        this.NewSimulation,
                        this.CanNewSimulation
                        );
                    return newSimulationCommand;
                }
                return newSimulationCommand;
            }
        }

        /// <summary>
        /// Requires a project that is not a free-documents project, plus either an open board or at
        /// least one board file in the project. LoadSimulationFromFile uses the same rule.
        /// </summary>
        private bool CanNewSimulation()
        {
            PDNA.Services.IADService man = PDNA.Services.PDNAServiceProvider.ADService;
            List<string> names = PDNA.Services.PDNAServiceProvider.ADService.GetProjectBoardFileNames(Project);
            return !man.IsFreeDocumentProject(this.Project) && (((object)man.GetCurrentBoard() != null) || names.Count > 0);
        }

        /// <summary>
        /// SelectedNode is set before Init because Init reads CurrentSimulator, which is derived
        /// from the selection.
        /// </summary>
        private void NewSimulation()
        {
            SimulatorViewModel sim = CreateSimulatorModel();
            if (sim != null)
            {
                SelectedNode = sim;
                simulators.Add(sim);
                ResultTabDataContext.Init(CurrentSimulator, CurrentSimulator.Model, SelectedNode);
            }
        }

        #endregion

        #region SaveCurrentSimulatorModel

        ICommand saveSimulationCommand;
        public ICommand SaveSimulationCommand
        {
            get
            {
                if (saveSimulationCommand == null)
                {
                    saveSimulationCommand = new PDNA.Common.RelayCommand<bool>(this.SaveSimulation, this.CanSaveSimulation);
                    return saveSimulationCommand;
                }
                return saveSimulationCommand;
            }
        }

        /// <summary>
        /// Save-as renames the simulator after the saved file, when that file exists, and falls
        /// back to the model name if it does not. On a clash with another simulator it tries model
        /// name + " (1)", then " (2)", and so on. For example, if the model is "A", the file is "B"
        /// and another simulator is already called "B", the result is "A (1)". Any successful save
        /// clears the stale-config flag.
        /// </summary>
        private void SaveSimulation(bool saveAs)
        {
            bool saved = LoadSaveUtils.SaveSimulatorManagerToFile(CurrentSimulator.Model, saveAs);
            if(saved)
            {
                if(saveAs)
                {
                    string name = CurrentSimulator.Model.Name;
                    if(File.Exists(CurrentSimulator.Model.CurrentTemplateFile))
                    {
                        name = Path.GetFileNameWithoutExtension(CurrentSimulator.Model.CurrentTemplateFile);
                    }
                    int i = 1;
                    // The current simulator is excluded, so keeping its own name is not counted as
                    // a clash.
                    while (Simulators.Any(x => x != CurrentSimulator && string.Equals(x.Name, name, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        name = CurrentSimulator.Model.Name + string.Format(" ({0})", i);
                        i++;
                    }
                    CurrentSimulator.Name = name;
                }
                CurrentSimulator.ConfigInStale = false;
            }
        }

        private bool CanSaveSimulation(bool saveAs)
        {
            return CurrentSimulator != null && CurrentSimulator.Model != null;
        }

        #endregion

        #region LoadSimulationFromConfigFile 

        ICommand loadSimulationFromConfigFileCommand;
        public ICommand LoadSimulationFromConfigFileCommand
        {
            get
            {
                if (loadSimulationFromConfigFileCommand == null)
                {
                    loadSimulationFromConfigFileCommand = new PDNA.Common.RelayCommand<bool>(this.LoadSimulationFromFile, this.CanLoadSimulationFromFile);
                    return loadSimulationFromConfigFileCommand;
                }
                return loadSimulationFromConfigFileCommand;
            }
        }

        #endregion

        #region ImportConfigFileCommand
        ICommand importConfigFileCommand;
        public ICommand ImportConfigFileCommand
        {
            get
            {
                if (importConfigFileCommand == null)
                {
                    importConfigFileCommand = new PDNA.Common.RelayCommand(this.ImportConfigFile, this.CanImportConfigFile);
                    return importConfigFileCommand;
                }
                return importConfigFileCommand;
            }
        }

        private bool CanImportConfigFile()
        {
            return CurrentSimulator != null;
        }

        /// <summary>
        /// After a successful import, passives in every network are replaced with series elements,
        /// the tree is rebuilt and the last network is selected. Any exception is caught and
        /// discarded, so the command ends without a message.
        /// </summary>
        private void ImportConfigFile()
        {
            try
            {
                var imported = LoadSaveUtils.ImportPIDCConfig(CurrentSimulator.Model);
                if (imported)
                {
                    foreach (PDNA.DataModel.NetworkModel network in CurrentSimulator.Model.Networks)
                    {
                        network.ReplacePassiveWithSerisElement();
                    }
                    CurrentSimulator.SetStateFromModel(true);
                    SelectedNode = CurrentSimulator.Networks.Last();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Helper Function
        private bool CanLoadSimulationFromFile(bool loadFromConfig)
        {
            return CanNewSimulation();
        }
        /// <summary>
        /// Loads one or more simulator managers from a file chosen by LoadSaveUtils. Null entries
        /// are skipped. A loaded name that matches an existing simulator case-insensitively asks
        /// whether to overwrite it, and declining skips that entry. Otherwise a new view model is
        /// added. Results on disk are loaded and analysed when a result folder is found. Exceptions
        /// are caught and discarded.
        /// </summary>
        private void LoadSimulationFromFile(bool loadFromConfig)
        {
            try
            {
                // The local simulators variable shadows the field. this.simulators refers to the
                // tree list, and simulators on its own refers to the loaded collection.
                var simulators = LoadSaveUtils.LoadSimulatorManagerFromFile();
                foreach (SimulatorManager simulator in simulators)
                {
                    if (simulator == null)
                    {
                        continue;
                    }
                    // A lone simulator with no power nets and no ground nets counts as an empty
                    // placeholder, such as the one created at start-up, and is dropped before the
                    // first loaded simulator is added.
                    if (this.simulators.Count == 1 && this.simulators[0].Model != null && this.simulators[0].Model.GetPowerNets().Count() == 0 && this.simulators[0].Model.GetGroundNets().Count() == 0)
                    {
                        this.simulators.Clear();
                    }
                    foreach (PDNA.DataModel.NetworkModel network in simulator.Networks)
                    {
                        network.ReplacePassiveWithSerisElement();
                    }
                    SimulatorViewModel sim = new SimulatorViewModel(this, simulator);

                    SimulatorViewModel existsVm = Simulators.FirstOrDefault(x =>
                        x.Model != null && x.Model != simulator && simulator.Name.Equals(x.Model.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (existsVm != null)
                    {
                        bool ok = DXP.Utils.ConfirmNoYes(string.Format("Simulation {0} already exists in memory, overwrite it?", simulator.Name));
                        if (ok)
                        {
                            // Overwriting keeps the existing view model and swaps its model, so
                            // the tree node and its selection survive. Both stale flags are
                            // cleared afterwards.
                            existsVm.Model = simulator;
                            sim.Model.LogService = this;
                            existsVm.SetStateFromModel(true);
                            if (simulator.FindSolverResultFolderInfo() != null)
                                simulator.LoadAndAnalyzeResult();
                            existsVm.FullyUpdateElementLayout();
                            existsVm.ConfigInStale = false;
                            existsVm.ResultInStale = false;
                            // A simulator with exactly one network opens on that network.
                            // Otherwise the simulator node itself is selected.
                            if (existsVm.Networks.Count == 1)
                            {
                                SelectedNode = existsVm.Networks.First();
                            }
                            else
                            {
                                SelectedNode = existsVm;
                            }

                            ResultTabDataContext.Init(CurrentSimulator, CurrentSimulator.Model, SelectedNode);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        sim.Name = simulator.Name;
                        sim.SetStateFromModel(true);
                        sim.Model.LogService = this;

                        if (simulator.FindSolverResultFolderInfo() != null)
                            simulator.LoadAndAnalyzeResult();
                        sim.FullyUpdateElementLayout();
                        sim.ConfigInStale = simulator.IsConfigInStale;
                        sim.ResultInStale = false;
                        this.simulators.Add(sim);

                        // This counts the loaded collection, not the tree. Selection and the
                        // result tab only move when the file held exactly one simulator.
                        if (simulators.Count() == 1)
                        {
                            if (sim.Networks.Count == 1)
                            {
                                SelectedNode = sim.Networks.First();
                            }
                            else
                            {
                                SelectedNode = sim;
                            }

                            ResultTabDataContext.Init(CurrentSimulator, CurrentSimulator.Model, SelectedNode);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region MakeCopySimulatorModel 

        ICommand makeCopySimulatorCommand;
        public ICommand MakeCopySimulatorCommand
        {
            get
            {
                if (makeCopySimulatorCommand == null)
                {
                    makeCopySimulatorCommand = new PDNA.Common.RelayCommand(
                        this.MakeCopySimulator,
                        this.CanMakeCopySimulator
                        );
                    return makeCopySimulatorCommand;
                }
                return makeCopySimulatorCommand;
            }
        }

        private bool CanMakeCopySimulator()
        {
            return CurrentSimulator != null && CurrentSimulator.Model != null;
        }

        /// <summary>
        /// Makes a deep copy by saving the current model to a temporary file and loading it back.
        /// The template file path is cleared so the copy is not tied to the source file, and the
        /// copy is named with the next free " (n)" suffix after the source model name. The copy is
        /// added without changing the selection.
        /// </summary>
        private void MakeCopySimulator()
        {
            string tempFile = Path.GetTempFileName();
            Serialization.IPDNASerializtionService service = new Serialization.PDNASerializtionService();
            service.SaveSimulatorToFile(this.CurrentSimulator.Model, tempFile, false);
            SimulatorManager copyModel = service.LoadSimulatorFromFile(tempFile);
            copyModel.CurrentTemplateFile = "";
            SimulatorViewModel sim = new SimulatorViewModel(this, copyModel);
            sim.Model = copyModel;
            sim.Name = GeneratedNewCreatedSimulatorName(CurrentSimulator.Model.Name);
            copyModel.Name = sim.Name;
            sim.SetStateFromModel(true);
            sim.Model.LogService = this;
            sim.FullyUpdateElementLayout();
            simulators.Add(sim);
        }

        #endregion

        #region DeleteSelectedNodeCommand 

        ICommand deleteSelectedNodeCommand;
        public ICommand DeleteSelectedNodeCommand
        {
            get
            {
                if (deleteSelectedNodeCommand == null)
                {
                    deleteSelectedNodeCommand = new PDNA.Common.RelayCommand<object>(
                        this.DeleteSelectedNode,
                        this.CanDeleteSelectedNode
                        );
                    return deleteSelectedNodeCommand;
                }
                return deleteSelectedNodeCommand;
            }
        }

        private bool CanDeleteSelectedNode(object arg)
        {
            return CurrentSimulator != null && SelectedNode != null;
        }

        /// <summary>
        /// Deleting a simulator removes only its tree entry. Deleting a network removes it from the
        /// current model, clears any regulator input or output that pointed at it, and rebuilds the
        /// tree from the model.
        /// </summary>
        private void DeleteSelectedNode(object obj)
        {
            if (SelectedNode is SimulatorViewModel)
            {
                Simulators.Remove((SimulatorViewModel)SelectedNode);
            }
            else if(SelectedNode is NetworkViewModel)
            {
                NetworkViewModel nwmodel = (NetworkViewModel)SelectedNode;
                CurrentSimulator.Model.Networks.Remove(nwmodel.Model);
                // Each regulator is checked against its input first. Its output is only checked
                // when the input did not match.
                foreach(PDNA.DataModel.VoltageRegulatorModel regulator in CurrentSimulator.Model.VoltageRegulators)
                {
                    if(regulator.InNetwork == nwmodel.Model)
                    {
                        regulator.InNetwork = null;
                    }
                    else if (regulator.OutNetwork == nwmodel.Model)
                    {
                        regulator.OutNetwork = null;
                    }
                }
                CurrentSimulator.SetStateFromModel(true);
            }
        }

        #endregion

        #region RenameSelectedNodeCommand 

        ICommand renameSelectedNodeCommand;
        public ICommand RenameSelectedNodeCommand
        {
            get
            {
                if (renameSelectedNodeCommand == null)
                {
                    renameSelectedNodeCommand = new PDNA.Common.RelayCommand<object>(
                        this.RenameSelectedNode,
                        this.CanRenameSelectedNode
                        );
                    return renameSelectedNodeCommand;
                }
                return renameSelectedNodeCommand;
            }
        }

        private bool CanRenameSelectedNode(object arg)
        {
            return SelectedNode != null;
        }

        /// <summary>
        /// Only sets the node's edit flag; ExitRenamingMode clears it. Any other node type is
        /// ignored.
        /// </summary>
        private void RenameSelectedNode(object obj)
        {
            if (SelectedNode is SimulatorViewModel)
            {
                ((SimulatorViewModel)SelectedNode).InEditMode = true;
            }
            else if (SelectedNode is NetworkViewModel)
            {
                ((NetworkViewModel)SelectedNode).InEditMode = true;
            }
        }

        public void ExitRenamingMode()
        {
            if (SelectedNode is SimulatorViewModel)
            {
                ((SimulatorViewModel)SelectedNode).InEditMode = false;
            }
            else if (SelectedNode is NetworkViewModel)
            {
                ((NetworkViewModel)SelectedNode).InEditMode = false;
            }
        }

        #endregion

        #region IdentifyDCNetsCommand
        ICommand identifyDCNetsCommand;
        public ICommand IdentifyDCNetsCommand
        {
            get
            {
                if (identifyDCNetsCommand == null)
                {
                    identifyDCNetsCommand = new PDNA.Common.RelayCommand<object>(
                        this.IdentifyDCNets,
                        this.CanIdentifyDCNets
                        );
                    return identifyDCNetsCommand;
                }
                return identifyDCNetsCommand;
            }
        }

        private bool CanIdentifyDCNets(object arg)
        {
            return DcnetManager != null;
        }

        /// <summary>
        /// Adds every net of the current model that the DC net manager does not already hold by
        /// name, as unidentified with a nominal voltage of 0. It then shows the identification
        /// dialog. Those additions stay in the manager however the dialog closes, but only OK
        /// writes the dialog edits back and saves the manager to file.
        /// </summary>
        private void IdentifyDCNets(object obj)
        {
            DCNetManager manager = DcnetManager;
            if (CurrentSimulator != null && CurrentSimulator.Model != null)
            {
                foreach(PDNA.DataModel.NetObject net in CurrentSimulator.Model.Nets)
                {
                    if (!manager.TotalNets.Any(x => x.Name == net.Name))
                    {
                        manager.TotalNets.Add(new DCNetData()
                        {
                            Connections = net.Connections,
                            IsIdentified = false,
                            IsRejected = false,
                            Name = net.Name,
                            NominalVoltage = 0,
                        });
                    }
                }
            }
            DCNetIdentificationViewModel viewmodel = new DCNetIdentificationViewModel();
            viewmodel.SetStateFromModel(manager);
            DCNetIdentificationDialog dialog = new DCNetIdentificationDialog();
            dialog.DataContext = viewmodel;
            if (dialog.ShowDialog() == true)
            {
                viewmodel.UpdateDataModel();
                this.PdnaProject.SaveDCNetManagerToFile();
            }
        }

        #endregion

        #region RunSimulationCommand 

        ICommand runSimulationCommand;
        public ICommand RunSimulationCommand
        {
            get
            {
                if (runSimulationCommand == null)
                {
                    runSimulationCommand = new PDNA.Common.RelayCommand(
                        this.RunSimulation,
                        this.CanRunSimulation
                        );
                    return runSimulationCommand;
                }
                return runSimulationCommand;
            }
        }

        /// <summary>
        /// This CanExecute check has side effects, because it refreshes the analyze button text and
        /// tooltip each time WPF re-queries it. For example, 0 runnable gives the "no valid
        /// simulation" tooltip and "Analyze", 1 gives "Analyze", and 2 or more give "Analyze In
        /// Batch".
        /// </summary>
        private bool CanRunSimulation()
        {
            IEnumerable<SimulatorViewModel> toRuns = GetSimulatorsToRun();
            AnalyzeButtonTooltip = "";
            if(toRuns.Count() == 0)
            {
                AnalyzeButtonTooltip = "There is no valid simulation to run";
            }
            AnalyzeButtonText = toRuns.Count() > 1 ?"Analyze In Batch": "Analyze";
            // The busy check keeps RunWorkerAsync from being called while the worker is already
            // running, which BackgroundWorker does not allow.
            return !batchRunner.IsBusy && GetSimulatorsToRun().Count() > 0;
        }

        /// <summary>
        /// A batch of more than one simulator needs OK on a confirmation box. The log is cleared
        /// before the worker starts so it shows only this run's output. In compact layout tab 0 is
        /// selected, and in normal layout the message tab is selected.
        /// </summary>
        private void RunSimulation()
        {
            if (GetSimulatorsToRun().Count() > 1)
            {
                if(Melnotro.Controls.Wpf.MessageBox.Show("Confirm Batch Analysis","",MessageBoxButton.OKCancel,MessageBoxImage.Question) != MessageBoxResult.OK)
                {
                    return;
                }
            }
            if(UseCompactLayoutMode)
            {
                SelectedTabIndex = 0;
            }
            else
            {
                SelectMessageTab();
            }
            logData.Clear();
            batchRunner.RunWorkerAsync();            
        }

        #endregion

        #region CancelSimulationCommand
        ICommand cancelSimulationCommand;
        public ICommand CancelSimulationCommand
        {
            get
            {
                if (cancelSimulationCommand == null)
                {
                    cancelSimulationCommand = new PDNA.Common.RelayCommand(
                        this.CancelSimulation,
                        this.CanCancelSimulation
                        );
                    return cancelSimulationCommand;
                }
                return cancelSimulationCommand;
            }
        }

        private bool CanCancelSimulation()
        {
            return batchRunner.WorkerSupportsCancellation && batchRunner.IsBusy;
        }

        /// <summary>
        /// CancelAsync only raises the flag that the loop reads between simulators. Every process
        /// with either of the two names is also killed. One try block covers both loops, so the
        /// first failed kill skips every remaining kill, and the error is discarded.
        /// </summary>
        private void CancelSimulation()
        {
            batchRunner.CancelAsync();
            
            // kill all processes as well
            try
            {
                var pluginProcesses = Process.GetProcessesByName("melnotro_plugin_AMD64");
                foreach (var toKill in pluginProcesses)
                {
                    toKill.Kill();
                }
                var solverProcesses = Process.GetProcessesByName("solverccd_AMD64");
                foreach (var toKill in solverProcesses)
                {
                    toKill.Kill();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region ExploreProjectFolderCommand 

        ICommand exploreProjectFolderCommand;
        public ICommand ExploreProjectFolderCommand
        {
            get
            {
                if (exploreProjectFolderCommand == null)
                {
                    exploreProjectFolderCommand = new PDNA.Common.RelayCommand(
                        this.ExploreProjectFolder,
                        this.CanExploreProjectFolder
                        );
                    return exploreProjectFolderCommand;
                }
                return exploreProjectFolderCommand;
            }
        }

        /// <summary>
        /// The folder path is wrapped in quotes so paths with spaces reach Explorer as a single
        /// argument.
        /// </summary>
        private void ExploreProjectFolder()
        {
            var folder = Path.GetDirectoryName(Project.DM_ProjectFullPath());
            Process.Start("explorer.exe", $"\"{folder}\"");
        }
        /// <summary>
        /// Any failure while resolving the project path disables the command instead of throwing
        /// into WPF's CanExecute polling.
        /// </summary>
        private bool CanExploreProjectFolder()
        {
            try
            {

                if (Project == null)
                    return false;
                var folder = Path.GetDirectoryName(Project.DM_ProjectFullPath());
                return Directory.Exists(folder);
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #region ExploreSamplesFolderCommand
        ICommand exploreSamplesFolderCommand;
        public ICommand ExploreSamplesFolderCommand
        {
            get
            {
                if (exploreSamplesFolderCommand == null)
                {
                    exploreSamplesFolderCommand = new PDNA.Common.RelayCommand(
                        this.ExploreSampleFolder,
                        this.CanExploreSampleFolder
                        );
                    return exploreSamplesFolderCommand;
                }
                return exploreSamplesFolderCommand;
            }
        }

        /// <summary>
        /// The samples folder is a fixed subfolder next to the running assembly.
        /// </summary>
        private string GetSampleFolder()
        {
            var folder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            folder = folder + "\\PDNA_Samples";
            return folder;
        }
        private void ExploreSampleFolder()
        {
            var folder = GetSampleFolder();
            Process.Start("explorer.exe", $"\"{folder}\"");
        }

        private bool CanExploreSampleFolder()
        {
            try
            {
                var folder = GetSampleFolder();
                return Directory.Exists(folder);
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Returns null without a project, and that disables the identify command.
        /// </summary>
        internal DCNetManager DcnetManager
        {
            get
            {
                if(PdnaProject != null)
                {
                    return PdnaProject.DcnetManager;
                }
                return null;
            }
        }

        public PdnaProject PdnaProject { get; set; }

        /// <summary>
        /// The new node is marked selected so the tree follows programmatic selection. Nothing here
        /// clears the flag on the previously selected node.
        /// </summary>
        public object SelectedNode
        {
            get
            {
                return selectedNode;
            }
            set
            {
                SetProperty(ref selectedNode, value);
                if (SelectedNode is SimulatorViewModel)
                {
                    ((SimulatorViewModel)SelectedNode).IsSelected = true;
                }
                else if (SelectedNode is NetworkViewModel)
                {
                    ((NetworkViewModel)SelectedNode).IsSelected = true;
                }
            }
        }

        public string AnalyzeButtonText
        {
            get { return analyzeButtonText; }
            set { SetProperty(ref analyzeButtonText, value); }
        }

        public string AnalyzeButtonTooltip
        {
            get
            {
                return analyzeButtonTooltip;
            }
            set { SetProperty(ref analyzeButtonTooltip, value); }
        }

        /// <summary>
        /// May be called from the worker thread during a run. The debug output is written at once,
        /// while the entry is added to LogData asynchronously on the dispatcher, because the
        /// collection is bound to the UI.
        /// </summary>
        public void OutputMessage(string documentString, PDNA.Services.MessageClass messageClass, string message)
        {
            string output = string.Format("[{0}] {1} {2}", messageClass.ToString(), documentString, message);
            Debug.WriteLine(output);

            LogItem item = new LogItem();
            item.Document = documentString;
            item.MessageClass = messageClass;
            item.Message = message;

            dispather.BeginInvoke(new Action(() =>{ logData.Add(item); }));
        }

        public ImageSource SelvenoLogImage
        {
            get
            {
                return ElementImageResources.GetImageSourceFromBitmap(Properties.Resources.Powered_by_SELVENO_watermark_darktheme);
            }
        }

        #region ChangeUILayoutCommand
        ICommand changeUILayoutCommand;
        public ICommand ChangeUILayoutCommand
        {
            get
            {
                if (changeUILayoutCommand == null)
                {
                    changeUILayoutCommand = new PDNA.Common.RelayCommand<object>(this.ChangeUILayout, this.CanChangeUILayout);
                    return changeUILayoutCommand;
                }
                return changeUILayoutCommand;
            }
        }

        private bool CanChangeUILayout(object arg)
        {
            return true;
        }

        private void ChangeUILayout(object obj)
        {
            this.UseCompactLayoutMode = !this.UseCompactLayoutMode;
        }
        #endregion

        /// <summary>
        /// Tab positions differ by layout. In normal layout the message tab is 0 and the visual tab
        /// is 1, and in compact layout they are 1 and 2.
        /// </summary>
        static readonly int MessageTabIndex = 0;
        static readonly int VisualTabIndex = 1;

        static readonly int CompactMessageTabIndex = 1;
        static readonly int CompactVisualTabIndex = 2;

        private void SelectMessageTab()
        {
            if(UseCompactLayoutMode)
            {
                SelectedTabIndex = CompactMessageTabIndex;
            }
            else
            {
                SelectedTabIndex = MessageTabIndex;
            }
        }

        private void SelectVisualTab()
        {
            if (UseCompactLayoutMode)
            {
                SelectedTabIndex = CompactVisualTabIndex;
            }
            else
            {
                SelectedTabIndex = VisualTabIndex;
            }
        }

        public int SelectedTabIndex 
        {
            get { return selectedTabIndex; }
            set { SetProperty(ref selectedTabIndex, value); }
        }

        public bool UseStoreHeightValue { get; set; }

        /// <summary>
        /// Setting the current value again does nothing. Unless UseStoreHeightValue is set,
        /// entering compact mode records the normal visual and canvas row heights, and leaving it
        /// records the compact visual row height. Then the layout is refreshed, tab 0 is selected,
        /// the host panel is resized from the stored heights and focus returns to the main content.
        /// </summary>
        public bool UseCompactLayoutMode
        {
            get {
                return useCompactLayoutMode;
            }
            set
            {
                if(value == useCompactLayoutMode)
                {
                    return;
                }
                if (!UseStoreHeightValue)
                {
                    if (value) // compact 
                    {
                        if (OwnView.GetVisualRow != null && OwnView.GetCanvasRow != null)
                        {
                            StoredNormalVisualHeight = OwnView.GetVisualRow.ActualHeight;
                            StoredNormalCanvasHeight = OwnView.GetCanvasRow.ActualHeight;
                        }
                    }
                    else
                    {
                        if (OwnView.GetVisualRow != null)
                        {
                            StoredCompactHeight = OwnView.GetVisualRow.ActualHeight;
                        }
                    }
                }

                // The heights must be read before this point, while the rows still have their old
                // layout.
                SetProperty(ref useCompactLayoutMode, value);
                this.OwnView.UpdateLayout();

                SelectedTabIndex = 0;

                UpdateLayoutSize(value);
                this.OwnView.GetMainContent().Focus();
            }
        }

        /// <summary>
        /// Resizes the host panel through the GUI manager and does nothing when either one is
        /// missing. Compact mode uses max(normal visual, canvas + 22): with 300 and 250 that gives
        /// max(300, 272) = 300. Normal mode uses visual + compact − 22: with 300 and 200 that gives
        /// 478, and the visual row is then restored to 300. A stored height of zero skips the
        /// resize.
        /// </summary>
        private void UpdateLayoutSize(bool compact)
        {
            var guimgr = DXP.IClientHelper.GetGUIManager(DXP.GlobalVars.Client);
            if (guimgr != null)
            {
                if (OwnView != null)
                {

                    double titleHeight = 22;

                    if (compact)
                    {
                        if (StoredNormalVisualHeight > 0 && StoredNormalCanvasHeight > 0)
                        {
                            var comSize = new Size(OwnView.ActualWidth,
                                Math.Max(StoredNormalVisualHeight, StoredNormalCanvasHeight + titleHeight));
                            guimgr.ResizePanel(Common.ConstValue.PDNServerPanelName, (int)comSize.Width, (int)comSize.Height);
                        }
                    }
                    else
                    {
                        if (StoredNormalVisualHeight > 0 && StoredCompactHeight > 0)
                        {
                            var comSize = new Size(OwnView.ActualWidth, StoredNormalVisualHeight + StoredCompactHeight - titleHeight);
                            guimgr.ResizePanel(Common.ConstValue.PDNServerPanelName, (int)comSize.Width, (int)comSize.Height);
                            OwnView.GetVisualRow.Height = new GridLength(StoredNormalVisualHeight);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Every stored height is clamped on write through FitMinMaxHeight, so the panel is never
        /// resized from an oversized row.
        /// </summary>
        public double StoredNormalVisualHeight {
            get
            {
                return storedNormalVisualHeight;
            }
            set
            {
                storedNormalVisualHeight = value;
                FitMinMaxHeight(ref storedNormalVisualHeight);
            }
        }
        public double StoredNormalCanvasHeight { get
            {
                return storedNormalCanvasHeight;
            }
            set
            {
                storedNormalCanvasHeight = value;
                FitMinMaxHeight(ref storedNormalCanvasHeight);
            }
        }
        public double StoredCompactHeight {
            get
            {
                return storedCompactHeight;
            }
            set
            {
                storedCompactHeight = value;
                FitMinMaxHeight(ref storedCompactHeight);
            }
        }

        /// <summary>
        /// Returns 0 when the view has no visual row, and a 0 result turns off clamping in
        /// FitMinMaxHeight.
        /// </summary>
        private double GetMinVisualHeight()
        {
            if(OwnView.GetVisualRow != null)
            {
                return OwnView.GetVisualRow.MinHeight;
            }
            return 0;
        }
        /// <summary>
        /// Caps the height at 1.5 times the visual row's minimum and never raises it. With a
        /// minimum of 200, a height of 450 becomes 300 and 250 stays 250.
        /// </summary>
        private void FitMinMaxHeight(ref double height)
        {
            var minHeight = GetMinVisualHeight();
           if(minHeight > 0)
            {
                if(height > minHeight * 1.5)
                {
                    height = minHeight * 1.5;
                }
            }
        }

        #region version fix Cancel a running simulation command in Pdna
        ICommand runOrCancelSimulationCommand;
        /// <summary>
        /// Single toggle button command: it cancels while the worker is busy and runs otherwise.
        /// </summary>
        public ICommand RunOrCancelSimulationCommand
        {
            get
            {
                if (runOrCancelSimulationCommand == null)
                {
                    runOrCancelSimulationCommand = new PDNA.Common.RelayCommand<object>(
                        this.RunOrCancelSimulation,
                        this.CanRunOrCancelSimulation
                        );
                    return runOrCancelSimulationCommand;
                }
                return runOrCancelSimulationCommand;
            }
        }
        /// <summary>
        /// While busy the button reads "Cancel" with no tooltip. Otherwise CanRunSimulation decides
        /// and also resets the text to an analyze label.
        /// </summary>
        private bool CanRunOrCancelSimulation(object arg)
        {
            if (CanCancelSimulation())
            {
                this.AnalyzeButtonText = "Cancel";
                this.AnalyzeButtonTooltip = "";
                return true;
            }
            return CanRunSimulation();
        }

        /// <summary>
        /// The state is checked again at execution time, because the worker may have finished since
        /// the button was last enabled.
        /// </summary>
        private void RunOrCancelSimulation(object obj)
        {
            if (CanCancelSimulation())
            {
                CancelSimulation();
            }
            else
            {
                if (CanRunSimulation())
                {
                    RunSimulation();
                }
            }
        }
        #endregion

    }
}
