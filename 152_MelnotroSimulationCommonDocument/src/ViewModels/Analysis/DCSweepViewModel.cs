/*
 * Analysis child for a DC sweep. It wraps a DCSweep model and keeps two view collections, output
 * expressions and sweep parameters, that mirror the model's lists. Add and remove commands go
 * through the repository first. The view collection changes, and CollectionChanged fires, only
 * when the repository call succeeds or returns a model item. Update rebuilds both collections from
 * the model with notifications suppressed. Running stops any current analysis before starting the
 * DC sweep.
 */
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class DCSweepViewModel : AnalysisChildViewModel
    {
        private readonly DCSweep model;
        private readonly IRepository repository;
        private readonly SimulationModel simulationModel;

        public DCSweep Model => model;

        public DCSweepViewModel(DCSweep model, SimulationModel simulationModel, IRepository repository)
        {
            this.model = model;
            this.simulationModel = simulationModel;
            this.repository = repository;

            // The initial fill uses the suppressing add, so building the view model raises no
            // collection change events.
            OutputExpressions = new ObservableCollectionEx<OutputExpressionViewModel>();
            OutputExpressions.AddRangeSuppressChangeEvents(model.OutputExpressions.Select(x => new OutputExpressionViewModel(x)));

            Parameters = new ObservableCollectionEx<DCSweepParameterViewModel>();
            Parameters.AddRangeSuppressChangeEvents(model.Parameters.Select(x => new DCSweepParameterViewModel(x, model.AvailableParameters, repository)));
        }

        public void Update()
        {
            UpdateExpressionsSuppressChangedEvent();
            UpdateParametersSuppressChangedEvent();
        }

        /// <summary>
        /// Rebuilds the expression view models from the model inside the collection's suppress
        /// block, with this class's CollectionChanged gated off. Plot totals are recomputed because
        /// the view models are new.
        /// </summary>
        public void UpdateExpressionsSuppressChangedEvent()
        {
            SuppressCollectionChangedEvent = true;
            using (OutputExpressions.DeclareSuppressChangeEventsBlock())
            {
                OutputExpressions.Clear();
                OutputExpressions.AddRange(model.OutputExpressions.Select(x => new OutputExpressionViewModel(x)));
                UpdateOutputExpressionsTotalPlots(OutputExpressions);
            }
            SuppressCollectionChangedEvent = false;
        }

        public void UpdateParametersSuppressChangedEvent()
        {
            SuppressCollectionChangedEvent = true;
            // Default values are refreshed through the repository before the parameter view models
            // are rebuilt, so the new rows read the updated values.
            foreach (DCSweepParameter sweepParameter in model.Parameters)
            {
                repository.UpdateSweepParameterDefaultValues(sweepParameter);
            }

            using (Parameters.DeclareSuppressChangeEventsBlock())
            {
                Parameters.Clear();
                Parameters.AddRange(model.Parameters.Select(x => new DCSweepParameterViewModel(x, model.AvailableParameters, repository)));
            }
            SuppressCollectionChangedEvent = false;
        }

        public ObservableCollectionEx<OutputExpressionViewModel> OutputExpressions { get; }

        private ICommand addOutputExpressionCommand;
        public ICommand AddOutputExpressionCommand => addOutputExpressionCommand ?? (addOutputExpressionCommand = new SimpleCommand(AddOutputExpression));

        private void AddOutputExpression()
        {
            AddOutputExpressionBase(OutputExpressions);
        }

        protected override OutputExpression RepositoryAddOutputExpression(int indexToInsert)
        {
            return repository.AddDCSweepOutputExpression(model, indexToInsert);
        }

        private ICommand selectOutputExpressionCommand;
        public ICommand SelectOutputExpressionCommand =>
            selectOutputExpressionCommand ?? (selectOutputExpressionCommand = new RelayCommand<OutputExpressionViewModel>(SelectOutputExpression));

        private void SelectOutputExpression(OutputExpressionViewModel viewModel)
        {
            SelectOutputExpressionBase(viewModel, OutputExpressions, repository, simulationModel.CurrentDataSource, SimulationResultType.DCSweep);
        }

        private ICommand removeOutputExpressionCommand;
        public ICommand RemoveOutputExpressionCommand => removeOutputExpressionCommand ?? (removeOutputExpressionCommand = new RelayCommand<OutputExpressionViewModel>(RemoveOutputExpression));

        /// <summary>
        /// The repository removes the model item first. The view item is removed and plot totals
        /// refreshed only if that call reports success.
        /// </summary>
        private void RemoveOutputExpression(OutputExpressionViewModel viewModel)
        {
            bool success = repository.RemoveDCSweepOutputExpression(model, viewModel.Source);
            if (success)
            {
                OutputExpressions.Remove(viewModel);
                UpdateOutputExpressionsTotalPlots(OutputExpressions);
                NotifyCollectionChanged();
            }
        }

        public ObservableCollectionEx<DCSweepParameterViewModel> Parameters { get; }

        private ICommand addParameterCommand;
        public ICommand AddParameterCommand => addParameterCommand ?? (addParameterCommand = new SimpleCommand(AddParameter));

        private void AddParameter()
        {
            AddParameter(true);
        }

        /// <summary>
        /// The public overload with the notify flag lets callers add several parameters and raise
        /// CollectionChanged once, or not at all.
        /// </summary>
        public void AddParameter(bool notifyCollectionChanged)
        {
            DCSweepParameterViewModel viewModel = new DCSweepParameterViewModel(repository.AddDCSweepParameter(model), model.AvailableParameters, repository);
            Parameters.Add(viewModel);

            if (notifyCollectionChanged)
            {
                NotifyCollectionChanged();
            }
        }

        private ICommand removeParameterCommand;
        /// <summary>
        /// Removal is disabled for a null argument and when only one parameter is left, so the list
        /// can never be emptied through this command.
        /// </summary>
        public ICommand RemoveParameterCommand => removeParameterCommand ?? (removeParameterCommand = new RelayCommand<DCSweepParameterViewModel>(RemoveParameter, CanRemoveParameter));

        private void RemoveParameter(DCSweepParameterViewModel viewModel)
        {
            RemoveParameter(viewModel, true);
        }

        public void RemoveParameter(DCSweepParameterViewModel viewModel, bool notifyCollectionChanged)
        {
            bool success = repository.RemoveDCSweepParameter(model, viewModel.Source);
            if (success)
            {
                Parameters.Remove(viewModel);

                if (notifyCollectionChanged)
                {
                    NotifyCollectionChanged();
                }
            }
        }

        private bool CanRemoveParameter(DCSweepParameterViewModel viewModel)
        {
            return viewModel != null && Parameters.Count > 1;
        }

        /// <summary>
        /// Called from the base RunAnalysisImpl, so IsAnalysis is true for the length of this call.
        /// Any analysis already in progress is stopped before the DC sweep starts.
        /// </summary>
        protected override void RunAnalysis()
        {
            Utils.TrackUserInterfaceFeature("RunAnalysis.DCSWEEP");

            repository.StopCurrentAnalysis();
            repository.RunDCSweepAnalysis(model, simulationModel);
        }

        /// <summary>
        /// The repository stops the work before the base clears IsAnalysis.
        /// </summary>
        protected override void StopAnalysis()
        {
            repository.StopCurrentAnalysis();

            base.StopAnalysis();
        }

        /// <summary>
        /// The base drop handling reorders whatever list this returns, by index.
        /// </summary>
        protected override System.Collections.Generic.List<OutputExpression> GetModelOutputExpressions() => model.OutputExpressions;
    }
}
