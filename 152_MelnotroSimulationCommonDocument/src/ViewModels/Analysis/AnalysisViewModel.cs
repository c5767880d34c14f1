/*
 * Step view model that owns the operating point, DC sweep, transient and AC sweep children built
 * from one AnalysisSetupModel. It relays their events. When one child is activated the others are
 * deactivated, collection and dialog-closed events are re-raised, and newly added expressions are
 * remembered in LastAddedOutputExpression. The TempSweep, Sweep, MonteCarlo and Sensitivity flags
 * write through to the model and push rebuilt settings to the repository, unless
 * SuppressUpdateAnalysisSettings is set. Outside callers drive the children's IsAnalysis and
 * CanRunAnalysis through UpdateCurrentAnalysis and UpdateEnabled.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.Views.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Views.Behaviors;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class AnalysisViewModel : BaseStepViewModel
    {
        private readonly AnalysisSetupModel model;
        private readonly SimulationModel simulationModel;
        private readonly IRepository repository;

        public AnalysisViewModel(AnalysisSetupModel model, SimulationModel simulationModel, IRepository repository)
        {
            this.model = model;
            this.simulationModel = simulationModel;
            this.repository = repository;

            SuppressUpdateAnalysisSettings = false;

            OperationPointSimulation = new OperationPointViewModel(model.OperationPoint, simulationModel, repository);
            DcSweepSimulation = new DCSweepViewModel(model.DcSweep, simulationModel, repository);
            TransientSimulation = new TransientViewModel(model.Transient, simulationModel, repository);
            AcSweepSimulation = new ACSweepViewModel(model.AcSweep, simulationModel, repository);

            // All four children take part in activation, so activating one switches IsActive off
            // on the other three.
            OperationPointSimulation.AnalysisActivated += OnAnalysisActivated;
            DcSweepSimulation.AnalysisActivated += OnAnalysisActivated;
            TransientSimulation.AnalysisActivated += OnAnalysisActivated;
            AcSweepSimulation.AnalysisActivated += OnAnalysisActivated;

            // The operating point child is wired only for activation. The collection,
            // expression-added and dialog-closed events are hooked up only for the three children
            // that have output expressions.
            DcSweepSimulation.CollectionChanged += OnAnalysisCollectionChanged;
            TransientSimulation.CollectionChanged += OnAnalysisCollectionChanged;
            AcSweepSimulation.CollectionChanged += OnAnalysisCollectionChanged;

            DcSweepSimulation.OutputExpressionAdded += OnOutputExpressionAdded;
            TransientSimulation.OutputExpressionAdded += OnOutputExpressionAdded;
            AcSweepSimulation.OutputExpressionAdded += OnOutputExpressionAdded;

            DcSweepSimulation.OutputExpressionDialogClosed += OnOutputExpressionDialogClosed;
            TransientSimulation.OutputExpressionDialogClosed += OnOutputExpressionDialogClosed;
            AcSweepSimulation.OutputExpressionDialogClosed += OnOutputExpressionDialogClosed;
        }

        public event EventHandler CollectionChanged;

        public override string StepName => model.StepName;

        public override StepStatus StepStatus => model.StepStatus;

        public OperationPointViewModel OperationPointSimulation { get; }

        public DCSweepViewModel DcSweepSimulation { get; }

        public TransientViewModel TransientSimulation { get; }
        
        public ACSweepViewModel AcSweepSimulation { get; }

        public bool SuppressUpdateAnalysisSettings { get; set; }

        public bool TempSweep
        {
            get => model.TempSweep;
            set
            {
                model.TempSweep = value;
                OnPropertyChanged(nameof(TempSweep));

                // When suppression is off, each flag change rebuilds the settings from the model
                // and applies them at once. During a batch update the same setters only store the
                // value and raise PropertyChanged.
                if (!SuppressUpdateAnalysisSettings)
                {
                    UpdateAnalysisSettings();
                }
            }
        }

        public bool Sweep
        {
            get => model.Sweep;
            set
            {
                model.Sweep = value;
                OnPropertyChanged(nameof(Sweep));

                if (!SuppressUpdateAnalysisSettings)
                {
                    UpdateAnalysisSettings();
                }
            }
        }

        public bool MonteCarlo
        {
            get => model.MonteCarlo;
            set
            {
                model.MonteCarlo = value;
                OnPropertyChanged(nameof(MonteCarlo));

                if (!SuppressUpdateAnalysisSettings)
                {
                    UpdateAnalysisSettings();
                }
            }
        }

        public bool Sensitivity
        {
            get => model.Sensitivity;
            set
            {
                model.Sensitivity = value;
                OnPropertyChanged(nameof(Sensitivity));

                if (!SuppressUpdateAnalysisSettings)
                {
                    UpdateAnalysisSettings();
                }
            }
        }

        /// <summary>
        /// Read from the children each time it is accessed, so it is true while any one of the four
        /// is running.
        /// </summary>
        public bool IsAnalysis => OperationPointSimulation.IsAnalysis || DcSweepSimulation.IsAnalysis ||
                                  TransientSimulation.IsAnalysis || AcSweepSimulation.IsAnalysis;

        private ICommand runAnalysisSettingsCommand;

        public ICommand RunAnalysisSettingsCommand =>
            runAnalysisSettingsCommand ?? (runAnalysisSettingsCommand = new RelayCommand<AdvancedSettingsOpenMode>(RunAnalysisSettings));

        /// <summary>
        /// The dialog edits the object returned by Copy() on the repository-built settings. The
        /// repository receives it only when the dialog returns true. The flags are then copied back
        /// with suppression on, so each setter does not rebuild and reapply settings from the model
        /// right after ApplyAnalysisSettings. A single CollectionChanged follows.
        /// </summary>
        private void RunAnalysisSettings(AdvancedSettingsOpenMode openMode)
        {
            Utils.TrackUserInterfaceFeature("Settings");

            AdvancedSettingsModel analysisSettings = repository.ConstructAnalysisSettingsModel(model).Copy();
            analysisSettings.OpenMode = openMode;

            AnalysisAdvancedSettingsViewModel viewModel = new AnalysisAdvancedSettingsViewModel(analysisSettings, simulationModel, repository);
            AnalysisSettings window = new AnalysisSettings(viewModel);
            if (window.ShowDialog() == true)
            {
                repository.ApplyAnalysisSettings(analysisSettings);

                SuppressUpdateAnalysisSettings = true;
                {
                    TempSweep = analysisSettings.TempSweep;
                    Sweep = analysisSettings.Sweep;
                    MonteCarlo = analysisSettings.MonteCarlo;
                } 
                SuppressUpdateAnalysisSettings = false;

                CollectionChanged?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Every child's CanRunAnalysis is set to the same verification result, which also
        /// re-enables them after a run ends.
        /// </summary>
        public void UpdateEnabled()
        {
            bool isVerificationSuccessful = repository.IsVerificationSuccessful();

            OperationPointSimulation.CanRunAnalysis = isVerificationSuccessful;
            DcSweepSimulation.CanRunAnalysis = isVerificationSuccessful;
            TransientSimulation.CanRunAnalysis = isVerificationSuccessful;
            AcSweepSimulation.CanRunAnalysis = isVerificationSuccessful;
        }

        // If analysis is in progress, do not allow to start new analysis
        private void DisableAllOtherAnalyzes(SimulationResultType resultType)
        {
            // The running analysis's own CanRunAnalysis is left as it was, not forced to true.
            if (resultType != SimulationResultType.OperationPoint)
            {
                OperationPointSimulation.CanRunAnalysis = false;
            }

            if (resultType != SimulationResultType.DCSweep)
            {
                DcSweepSimulation.CanRunAnalysis = false;
            }

            if (resultType != SimulationResultType.Transient)
            {
                TransientSimulation.CanRunAnalysis = false;
            }
            
            if (resultType != SimulationResultType.ACSweep)
            {
                AcSweepSimulation.CanRunAnalysis = false;
            }
        }

        /// <summary>
        /// None clears IsAnalysis on all four children and restores CanRunAnalysis from
        /// verification. Any other listed type marks only that child as running and disables the
        /// others. IsAnalysis on the other children is not cleared in those branches, and values
        /// not listed do nothing.
        /// </summary>
        public void UpdateCurrentAnalysis(SimulationResultType resultType)
        {
            switch (resultType)
            {
                case SimulationResultType.None:
                    OperationPointSimulation.IsAnalysis = false;
                    DcSweepSimulation.IsAnalysis = false;
                    TransientSimulation.IsAnalysis = false;
                    AcSweepSimulation.IsAnalysis = false;

                    UpdateEnabled();
                    break;
                case SimulationResultType.OperationPoint:
                    OperationPointSimulation.IsAnalysis = true;
                    DisableAllOtherAnalyzes(resultType);
                    break;
                case SimulationResultType.DCSweep:
                    DcSweepSimulation.IsAnalysis = true;
                    DisableAllOtherAnalyzes(resultType);
                    break;
                case SimulationResultType.Transient:
                    TransientSimulation.IsAnalysis = true;
                    DisableAllOtherAnalyzes(resultType);
                    break;
                case SimulationResultType.ACSweep:
                    AcSweepSimulation.IsAnalysis = true;
                    DisableAllOtherAnalyzes(resultType);
                    break;
            }
        }

        public event EventHandler OutputExpressionDialogClosed;

        public OutputExpressionViewModel LastAddedOutputExpression { get; set; }

        /// <summary>
        /// All three children are cleared first, so at most one child holds an active expression
        /// afterwards. The owning collection is searched in the order DC sweep, transient, AC
        /// sweep, and the first match wins. A null or unknown view model leaves none active.
        /// </summary>
        public void SetActiveOutputExpression(OutputExpressionViewModel viewModel)
        {
            DcSweepSimulation.ActiveOutputExpression = null;
            TransientSimulation.ActiveOutputExpression = null;
            AcSweepSimulation.ActiveOutputExpression = null;

            if (viewModel != null)
            {
                if (DcSweepSimulation.OutputExpressions.Contains(viewModel))
                {
                    DcSweepSimulation.ActiveOutputExpression = viewModel;
                }
                else if (TransientSimulation.OutputExpressions.Contains(viewModel))
                {
                    TransientSimulation.ActiveOutputExpression = viewModel;
                }
                else if (AcSweepSimulation.OutputExpressions.Contains(viewModel))
                {
                    AcSweepSimulation.ActiveOutputExpression = viewModel;
                }
            }
        }

        /// <summary>
        /// Only the collection that contains viewModel gets its plot totals recomputed. A null or
        /// unknown item does nothing.
        /// </summary>
        public void UpdateOutputExpressionsTotalPlots(OutputExpressionViewModel viewModel)
        {
            if (viewModel != null)
            {
                if (DcSweepSimulation.OutputExpressions.Contains(viewModel))
                {
                    DcSweepSimulation.UpdateOutputExpressionsTotalPlots(DcSweepSimulation.OutputExpressions);
                }
                else if (TransientSimulation.OutputExpressions.Contains(viewModel))
                {
                    TransientSimulation.UpdateOutputExpressionsTotalPlots(TransientSimulation.OutputExpressions);
                }
                else if (AcSweepSimulation.OutputExpressions.Contains(viewModel))
                {
                    AcSweepSimulation.UpdateOutputExpressionsTotalPlots(AcSweepSimulation.OutputExpressions);
                }
            }
        }

        /// <summary>
        /// The sender is ignored and the children are compared by reference. Setting IsActive to
        /// false on the others raises no further AnalysisActivated, because only a true value
        /// triggers it, so this cannot recurse.
        /// </summary>
        private void OnAnalysisActivated(object sender, AnalysisChildViewModel viewModel)
        {
            DeactivateAnalysisIfNeeded(OperationPointSimulation, viewModel);
            DeactivateAnalysisIfNeeded(DcSweepSimulation, viewModel);
            DeactivateAnalysisIfNeeded(TransientSimulation, viewModel);
            DeactivateAnalysisIfNeeded(AcSweepSimulation, viewModel);
        }

        private void OnAnalysisCollectionChanged(object sender, EventArgs e)
        {
            CollectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The child passes the new expression as the sender. A sender of any other type stores
        /// null.
        /// </summary>
        private void OnOutputExpressionAdded(object sender, EventArgs e)
        {
            OutputExpressionViewModel viewModel = sender as OutputExpressionViewModel;
            LastAddedOutputExpression = viewModel;
        }

        /// <summary>
        /// The sender is forwarded unchanged, so subscribers receive the expression view model
        /// whose dialog closed.
        /// </summary>
        private void OnOutputExpressionDialogClosed(object sender, EventArgs e)
        {
            OutputExpressionDialogClosed?.Invoke(sender, e);
        }

        private void DeactivateAnalysisIfNeeded(AnalysisChildViewModel viewModel, AnalysisChildViewModel activeViewModel)
        {
            if (viewModel != activeViewModel)
            {
                viewModel.IsActive = false;
            }
        }

        /// <summary>
        /// Settings are built from the model's current state and applied directly, with no dialog
        /// or copy involved.
        /// </summary>
        private void UpdateAnalysisSettings()
        {
            AdvancedSettingsModel analysisSettings = repository.ConstructAnalysisSettingsModel(model);
            repository.ApplyAnalysisSettings(analysisSettings);
        }
    }
}
