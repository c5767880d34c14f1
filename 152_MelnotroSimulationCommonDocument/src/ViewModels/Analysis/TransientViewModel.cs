/*
 * Presents a transient analysis for editing and running. Flags such as UsePeriods, UIC, Fourier
 * and Smoke are written straight into the Transient model, while time, period, point and harmonic
 * settings are wrappers built once in the constructor. Output expressions are mirrored as
 * OutputExpressionViewModels. Adding, removing and selecting them go through the repository and
 * base-class helpers, and Update rebuilds the list from the model. Running stops any current
 * analysis through the repository before starting the transient run with the simulation model.
 */
using Melnotro.Collections;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Policy;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class TransientViewModel : AnalysisChildViewModel
    {
        private readonly Transient model;
        private readonly IRepository repository;
        private readonly SimulationModel simulationModel;
        private ICommand selectOutputExpressionCommand;
        private ICommand addOutputExpressionCommand;
        private ICommand removeOutputExpressionCommand;

        public TransientViewModel(Transient model, SimulationModel simulationModel, IRepository repository)
        {
            this.model = model;
            this.simulationModel = simulationModel;
            this.repository = repository;
            StartTime = new DefValueStringViewModel(model.StartTime);
            StopTime = new DefValueStringViewModel(model.StopTime);
            Step = new DefValueStringViewModel(model.Step);
            Periods = new DefValueStringViewModel(model.Periods);
            Points = new DefValueStringViewModel(model.Points);
            FundamentalFrequency = new DefValueStringViewModel(model.FundamentalFrequency);
            NumberOfHarmonics = new DefValueStringViewModel(model.NumberOfHarmonics);
            OutputExpressions = new ObservableCollectionEx<OutputExpressionViewModel>();
            // Fills the initial expression list from the model, one view model per expression, in
            // model order.
            OutputExpressions.AddRangeSuppressChangeEvents(model.OutputExpressions.Select(x => new OutputExpressionViewModel(x)));
        }

        /// <summary>
        /// Raises a notification for each scalar and wrapper property so bindings re-read the
        /// model, then rebuilds the expression list. ShowSmokeCheckbox, Model and OutputExpressions
        /// get no notification here.
        /// </summary>
        public void Update()
        {
            //update all poperties
            OnPropertyChanged(nameof(StartTime));
            OnPropertyChanged(nameof(StopTime));
            OnPropertyChanged(nameof(Step));
            OnPropertyChanged(nameof(UsePeriods));
            OnPropertyChanged(nameof(Periods));
            OnPropertyChanged(nameof(Points));
            OnPropertyChanged(nameof(UIC));
            OnPropertyChanged(nameof(Fourier));
            OnPropertyChanged(nameof(Smoke));
            OnPropertyChanged(nameof(FundamentalFrequency));
            OnPropertyChanged(nameof(NumberOfHarmonics));
            UpdateExpressionsSuppressChangedEvent();
        }

        public void UpdateExpressionsSuppressChangedEvent()
        {
            // The flag is held true across the whole rebuild, including the plot count update, and
            // is reset afterwards.
            SuppressCollectionChangedEvent = true;
            using (OutputExpressions.DeclareSuppressChangeEventsBlock())
            {
                // Old view models are dropped and new ones are wrapped around the model's current
                // expressions, so the list matches the model's count and order afterwards.
                OutputExpressions.Clear();
                OutputExpressions.AddRange(model.OutputExpressions.Select(x => new OutputExpressionViewModel(x)));

                UpdateOutputExpressionsTotalPlots(OutputExpressions);
            }
            SuppressCollectionChangedEvent = false;
        }

        public Transient Model => model;

        public DefValueStringViewModel StartTime { get; }
        public DefValueStringViewModel StopTime { get; }
        public DefValueStringViewModel Step { get; }

        public bool UsePeriods
        {
            get => model.UsePeriods;
            set
            {
                model.UsePeriods = value;
                OnPropertyChanged(nameof(UsePeriods));
            }
        }

        public DefValueStringViewModel Periods { get; }
        public DefValueStringViewModel Points { get; }

        public bool UIC
        {
            get => model.UIC;
            set
            {
                model.UIC = value;
                OnPropertyChanged(nameof(UIC));
            }
        }

        public bool Fourier
        {
            get => model.Fourier;
            set
            {
                model.Fourier = value;
                OnPropertyChanged(nameof(Fourier));
            }
        }

        public bool Smoke
        {
            get => model.Smoke;
            set
            {
                model.Smoke = value;
                OnPropertyChanged(nameof(Smoke));
            }
        }
        /// <summary>
        /// Read from Utils.StressEnabledOption on each get; Update raises no notification for it.
        /// </summary>
        public bool ShowSmokeCheckbox => Utils.StressEnabledOption;

        public DefValueStringViewModel FundamentalFrequency { get; }
        public DefValueStringViewModel NumberOfHarmonics { get; }

        public ObservableCollectionEx<OutputExpressionViewModel> OutputExpressions { get; }

        /// <summary>
        /// Each command is created on first read and cached in its field, so later reads return the
        /// same instance.
        /// </summary>
        public ICommand AddOutputExpressionCommand => addOutputExpressionCommand ?? (addOutputExpressionCommand = new SimpleCommand(AddOutputExpression));

        private void AddOutputExpression()
        {
            AddOutputExpressionBase(OutputExpressions);
        }

        /// <summary>
        /// Inserts a new expression into the transient model at indexToInsert through the
        /// repository and returns it.
        /// </summary>
        protected override OutputExpression RepositoryAddOutputExpression(int indexToInsert)
        {
            return repository.AddTransientOutputExpression(model, indexToInsert);
        }

        public ICommand SelectOutputExpressionCommand => selectOutputExpressionCommand ?? (selectOutputExpressionCommand = new RelayCommand<OutputExpressionViewModel>(SelectOutputExpression));

        private void SelectOutputExpression(OutputExpressionViewModel viewModel)
        {
            // Passes the current data source and the Transient result type to the shared selection
            // logic.
            SelectOutputExpressionBase(viewModel, OutputExpressions, repository, simulationModel.CurrentDataSource, SimulationResultType.Transient);
        }

        public ICommand RemoveOutputExpressionCommand => removeOutputExpressionCommand ?? (removeOutputExpressionCommand = new RelayCommand<OutputExpressionViewModel>(RemoveOutputExpression));

        private void RemoveOutputExpression(OutputExpressionViewModel viewModel)
        {
            // The view model is removed, plots are recounted and the change is signalled only when
            // the repository reports the removal; on false, nothing here changes.
            if (repository.RemoveTransientOutputExpression(model, viewModel.Source))
            {
                OutputExpressions.Remove(viewModel);
                UpdateOutputExpressionsTotalPlots(OutputExpressions);
                NotifyCollectionChanged();
            }
        }

        protected override void RunAnalysis()
        {
            // Smoke runs are tracked under a second feature name in addition to the transient one.
            Utils.TrackUserInterfaceFeature("RunAnalysis.TRAN");
            if (model.Smoke)
            {
                Utils.TrackUserInterfaceFeature("RunAnalysis.STRESS");
            }
            // Any current analysis is stopped before the transient run starts with this model and
            // the simulation model.
            repository.StopCurrentAnalysis();
            repository.RunTransientAnalysis(model, simulationModel);
        }

        protected override void StopAnalysis()
        {
            // The repository run is stopped before the base class's own stop step.
            repository.StopCurrentAnalysis();
            base.StopAnalysis();
        }

        protected override List<OutputExpression> GetModelOutputExpressions()
        {
            return model.OutputExpressions;
        }

    }
}
