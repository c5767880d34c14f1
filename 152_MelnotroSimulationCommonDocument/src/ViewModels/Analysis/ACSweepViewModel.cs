/*
 * Binds the settings of an AC sweep analysis to a WPF view. The frequency, point count, sweep
 * type, noise and S-parameter properties read and write the ACSweep model directly. The source,
 * node, voltage-source and port lists are copied from the model into observable collections at
 * construction, and again by Update, which then raises change notifications so that bindings read
 * everything again. Adding or removing a port or an output expression goes through the repository
 * first. The view collections change only after that call, and for removals only when it reports
 * success. Running an analysis first stops whatever the repository is currently running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Properties;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class ACSweepViewModel : AnalysisChildViewModel
    {
        #region attributes

        /// <summary>
        /// Every scalar property reads and writes this object directly, so this class keeps no copy
        /// of those values that could go stale.
        /// </summary>
        private readonly ACSweep model;
        /// <summary>
        /// The repository performs every add and remove of ports and output expressions, and it
        /// starts and stops analyses.
        /// </summary>
        private readonly IRepository repository;
        /// <summary>
        /// Supplies the current data source when an output expression is selected, and is passed
        /// along when the sweep is run.
        /// </summary>
        private readonly SimulationModel simulationModel;

        #endregion

        public ACSweepViewModel(ACSweep model, SimulationModel simulationModel, IRepository repository) : base()
        {
            this.model = model;
            this.simulationModel = simulationModel;
            this.repository = repository;
            StartFrequency = new DefValueStringViewModel(model.StartFrequency);
            EndFrequency = new DefValueStringViewModel(model.EndFrequency);
            Points = new DefValueStringViewModel(model.Points);
            OutputExpressions = new ObservableCollectionEx<OutputExpressionViewModel>();
            // The collection is filled without raising a change event for each item. Each
            // expression model is wrapped in its own view model.
            OutputExpressions.AddRangeSuppressChangeEvents(model.OutputExpressions.Select(x => new OutputExpressionViewModel(x)));
            // This call must come before binding, because Sources, Nodes, VoltageSources and
            // SpPorts are only assigned inside it.
            BuildModelLists();

            AnalysisTypes = new ObservableCollectionEx<KeyValuePair<string, ACSweepType>>();
            using (AnalysisTypes.DeclareSuppressChangeEventsBlock())
            {
                // Each enum value is paired with its display text, so a selector can show the text
                // while the enum value is stored through Type.
                foreach (var enumValue in EnumHelper<ACSweepType>.GetValues(ACSweepType.Linear))
                {
                    AnalysisTypes.Add(new KeyValuePair<string, ACSweepType>(enumValue.GetDisplayValue(), enumValue));
                }
            }
        }

        /// <summary>
        /// Rebuilds the source, node, voltage source, port and expression lists and raises change
        /// notifications for every bound property, so the screen matches the model after it is
        /// changed elsewhere.
        /// </summary>
        public void Update()
        {
            // BuildModelLists replaces the collection instances instead of clearing them. The
            // property notifications below are what make bindings pick up the new objects; without
            // them the view would keep showing the old lists.
            BuildModelLists();
            OnPropertyChanged(nameof(Sources));
            OnPropertyChanged(nameof(Nodes));
            OnPropertyChanged(nameof(VoltageSources));
            OnPropertyChanged(nameof(StartFrequency));
            OnPropertyChanged(nameof(EndFrequency));
            OnPropertyChanged(nameof(Points));
            // PointsCaption has no backing field and depends on Type, so it must be announced
            // together with Type.
            OnPropertyChanged(nameof(PointsCaption));
            OnPropertyChanged(nameof(Type));
            OnPropertyChanged(nameof(NoiseAnalysis));
            OnPropertyChanged(nameof(CurrentNoiseSource));
            OnPropertyChanged(nameof(CurrentOutputNode));
            OnPropertyChanged(nameof(CurrentRefNode));
            OnPropertyChanged(nameof(NoisePointsPerSummary));
            OnPropertyChanged(nameof(SpAnalysis));
            OnPropertyChanged(nameof(SpPorts));
            // Output expressions are rebuilt in place inside the existing collection, unlike the
            // lists above, which get new instances.
            UpdateExpressionsSuppressChangedEvent();
        }

        /// <summary>
        /// Copies the model's noise sources, nodes, voltage sources and ports into new view-side
        /// collections.
        /// </summary>
        private void BuildModelLists()
        {
            // Every call creates new collections. Anything still holding the previous instances no
            // longer sees model changes, which is why Update raises property changes afterwards.
            Sources = new ObservableCollectionEx<string>();
            Sources.AddRangeSuppressChangeEvents(model.NoiseSources);
            Nodes = new ObservableCollectionEx<string>();
            Nodes.AddRangeSuppressChangeEvents(model.Nodes);
            VoltageSources = new ObservableCollectionEx<string>();
            VoltageSources.AddRangeSuppressChangeEvents(model.SpSources);
            SpPorts = new ObservableCollectionEx<SpPortViewModel>();
            SpPorts.AddRangeSuppressChangeEvents(model.SpPorts.Select(x => new SpPortViewModel(x)));
        }

        /// <summary>
        /// Refills OutputExpressions from the model inside a suppressed-change block and recomputes
        /// plot totals while the base-class flag is set.
        /// </summary>
        public void UpdateExpressionsSuppressChangedEvent()
        {
            //Suppress the notify changed event to prevent recalculating
            SuppressCollectionChangedEvent = true;

            using (OutputExpressions.DeclareSuppressChangeEventsBlock())
            {
                OutputExpressions.Clear();
                // A new wrapper is created for every model expression, so any state held by the
                // previous OutputExpressionViewModel instances is discarded.
                OutputExpressions.AddRange(model.OutputExpressions.Select(x => new OutputExpressionViewModel(x)));

                // This runs after the refill because its input is the rebuilt collection.
                UpdateOutputExpressionsTotalPlots(OutputExpressions);
            }

            SuppressCollectionChangedEvent = false;
        }

        public ACSweep Model
        {
            get
            {
                return model;
            }
        }

        #region Sources property

        public ObservableCollectionEx<string> Sources
        {
            get;
            private set;
        }

        #endregion

        #region Nodes property

        public ObservableCollectionEx<string> Nodes
        {
            get;
            private set;
        }

        #endregion

        #region VoltageSources property

        public ObservableCollectionEx<string> VoltageSources
        {
            get;
            private set;
        }

        #endregion VoltageSources property

        #region StartFrequency property

        public DefValueStringViewModel StartFrequency
        {
            get;
            private set;
        }

        #endregion

        #region EndFrequency property

        public DefValueStringViewModel EndFrequency
        {
            get;
            private set;
        }

        #endregion EndFrequency property

        #region Points property

        public DefValueStringViewModel Points
        {
            get;
            private set;
        }

        #endregion Points property

        #region PointsCaption property

        public string PointsCaption
        {
            get
            {
                // Computed from Type on every read, so anything that changes Type must also raise
                // PointsCaption.
                return GetPointsCaption(Type);
            }
        }

        #endregion PointsCaption property

        #region Type property

        public ACSweepType Type
        {
            get
            {
                return model.Type;
            }
            set
            {
                // The model is written first, so PointsCaption reads the new type when its
                // notification is handled.
                model.Type = value;
                OnPropertyChanged(nameof(PointsCaption));
                OnPropertyChanged(nameof(Type));
            }
        }

        #endregion Type property

        #region NoiseAnalysis property

        public bool NoiseAnalysis
        {
            get
            {
                return model.NoiseAnalysis;
            }
            set
            {
                model.NoiseAnalysis = value;
                OnPropertyChanged(nameof(NoiseAnalysis));
            }
        }

        #endregion

        #region CurrentNoiseSource property

        public string CurrentNoiseSource
        {
            get
            {
                return model.NoiseSource;
            }
            set
            {
                model.NoiseSource = value;
                OnPropertyChanged(nameof(CurrentNoiseSource));
            }
        }

        #endregion

        #region CurrentOutputNode property

        public string CurrentOutputNode
        {
            get
            {
                return model.OutputNode;
            }
            set
            {
                model.OutputNode = value;
                OnPropertyChanged(nameof(CurrentOutputNode));
            }
        }

        #endregion

        #region CurrentRefNode property

        public string CurrentRefNode
        {
            get
            {
                return model.RefNode;
            }
            set
            {
                model.RefNode = value;
                OnPropertyChanged(nameof(CurrentRefNode));
            }
        }

        #endregion

        #region NoisePointsPerSummary property

        public int NoisePointsPerSummary
        {
            get { return model.NoisePointsPerSummary; }
            set
            {
                model.NoisePointsPerSummary = value;
                OnPropertyChanged(nameof(NoisePointsPerSummary));
            }
        }
        #endregion

        #region ShowSpAnalysisCheckbox property

        public bool ShowSpAnalysisCheckbox {
            get
            {
                // This reads a global option each time and never raises a change notification, so
                // a change to the option appears only when the binding reads it again.
                return Utils.SParametersEnabledOption;
            }
        }

        #endregion

        #region SpAnalysis property

        public bool SpAnalysis
        {
            get
            {
                return model.SpAnalysis;
            }
            set
            {
                model.SpAnalysis = value;
                OnPropertyChanged(nameof(SpAnalysis));
            }
        }
        #endregion

        #region SpPorts property

        public ObservableCollectionEx<SpPortViewModel> SpPorts
        {
            get;
            private set;
        }

        #endregion

        #region AddPortCommand property

        private ICommand addPortCommand;

        public ICommand AddPortCommand
        {
            get
            {
                // The command is created on first access and cached. Later reads return the same
                // instance.
                return addPortCommand ?? (addPortCommand = new SimpleCommand(AddPort));
            }
        }

        private void AddPort()
        {
            // The repository creates the port and attaches it to the model. The view model only
            // wraps the returned object and appends it.
            var newPortModel = repository.AddACSweepSpPort(model);
            var newPortViewModel = new SpPortViewModel(newPortModel);
            SpPorts.Add(newPortViewModel);
            NotifyCollectionChanged();
        }

        #endregion

        #region RemovePortCommand property

        private ICommand removePortCommand;

        public ICommand RemovePortCommand => removePortCommand ??
                                                  (removePortCommand = new RelayCommand<SpPortViewModel>(RemovePort));

        private void RemovePort(SpPortViewModel viewModel)
        {
            // The repository decides whether the removal happens. On false the view list is left
            // as it is, so the view list and the model ports stay in step.
            var isRemoved = repository.RemoveACSweepSpPort(model, viewModel.Model);
            if (isRemoved)
            {
                SpPorts.Remove(viewModel);
                // Each remaining port is asked to refresh its number, because a removal changes
                // the set of ports it is counted among.
                foreach (var port in SpPorts)
                {
                    port.UpdateNumber();
                }

                NotifyCollectionChanged();
            }
        }

        #endregion

        #region AnalysisTypes property

        public ObservableCollectionEx<KeyValuePair<string, ACSweepType>> AnalysisTypes
        {
            get;
            private set;
        }

        #endregion AnalysisTypes property

        #region OutputExpressionsCollection property

        public ObservableCollectionEx<OutputExpressionViewModel> OutputExpressions
        {
            get;
            private set;
        }

        #endregion

        #region AddOutputExpressionCommand property

        private ICommand addOutputExpressionCommand;

        public ICommand AddOutputExpressionCommand => addOutputExpressionCommand ?? (addOutputExpressionCommand = new SimpleCommand(AddOutputExpression));

        private void AddOutputExpression()
        {
            AddOutputExpressionBase(OutputExpressions);
        }

        /// <summary>
        /// Called by AddOutputExpressionBase with the position chosen there. This override supplies
        /// the AC-sweep-specific repository call.
        /// </summary>
        protected override OutputExpression RepositoryAddOutputExpression(int indexToInsert)
        {
            return repository.AddACSweepOutputExpression(model, indexToInsert);
        }

        #endregion

        #region SelectOutputExpressionCommand property

        private ICommand selectOutputExpressionCommand;

        public ICommand SelectOutputExpressionCommand => selectOutputExpressionCommand ?? (selectOutputExpressionCommand = new RelayCommand<OutputExpressionViewModel>(SelectOutputExpression));

        private void SelectOutputExpression(OutputExpressionViewModel viewModel)
        {
            // Tags the selection with the AC sweep result type and passes the simulation's current
            // data source to the base logic.
            SelectOutputExpressionBase(viewModel, OutputExpressions, repository, simulationModel.CurrentDataSource, SimulationResultType.ACSweep);
        }

        #endregion

        #region RemoveOutputExpressionCommand property

        private ICommand removeOutputExpressionCommand;

        public ICommand RemoveOutputExpressionCommand => removeOutputExpressionCommand ?? (removeOutputExpressionCommand = new RelayCommand<OutputExpressionViewModel>(RemoveOutputExpression));

        private void RemoveOutputExpression(OutputExpressionViewModel viewModel)
        {
            // The removal is keyed by the wrapper's Source model. The view list and plot totals
            // change only if the repository confirms the removal.
            var isRemoved = repository.RemoveACSweepOutputExpression(model, viewModel.Source);
            if (isRemoved)
            {
                OutputExpressions.Remove(viewModel);
                UpdateOutputExpressionsTotalPlots(OutputExpressions);
                NotifyCollectionChanged();
            }
        }

        #endregion

        #region - GetPointsCaption -

        /// <summary>
        /// Decade and Octave each get their own caption. Linear, and any other value, falls to the
        /// default caption.
        /// </summary>
        private string GetPointsCaption(ACSweepType sweepType)
        {
            switch (sweepType)
            {
                case ACSweepType.Decade:
                    return Resources.AnalysisStep_Section_ACSweep_Parameter_Points_Dec;
                case ACSweepType.Octave:
                    return Resources.AnalysisStep_Section_ACSweep_Parameter_Points_Oct;
                default:
                    return Resources.AnalysisStep_Section_ACSweep_Parameter_Points;
            }
        }

        #endregion

        #region - AnalysisChildViewModel methods -

        protected override void RunAnalysis()
        {
            Utils.TrackUserInterfaceFeature("RunAnalysis.ACSWEEP");
            // Any analysis already running is stopped before the AC sweep starts with this model
            // and the simulation settings.
            repository.StopCurrentAnalysis();
            repository.RunACSweepAnalysis(model, simulationModel);
        }

        protected override void StopAnalysis()
        {
            repository.StopCurrentAnalysis();
            // The repository run is stopped first, and then the base class performs its own stop
            // handling.
            base.StopAnalysis();
        }

        protected override List<OutputExpression> GetModelOutputExpressions()
        {
            // Returns the model's own list rather than a copy, so changes made through the base
            // class apply directly to the model.
            return model.OutputExpressions;
        }

        #endregion - AnalysisChildViewModel methods -
    }
}
