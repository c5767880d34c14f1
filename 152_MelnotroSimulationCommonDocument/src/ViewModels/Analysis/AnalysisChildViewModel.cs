/*
 * Base view model for one analysis type. It tracks whether that analysis is running, whether it
 * may run and whether it is the active one, and it keeps an ordered list of output expression view
 * models in step with the model's list. Subclasses supply RunAnalysis, StopAnalysis,
 * RepositoryAddOutputExpression and GetModelOutputExpressions, and the base versions of the last
 * two throw NotSupportedException. Adding, editing, removing or dropping an expression updates the
 * repository or model, then recomputes the shared plot count, then raises events.
 * CollectionChanged fires only while SuppressCollectionChangedEvent is false, so subclasses can
 * rebuild lists quietly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.Views.Behaviors;
using DevExpress.Mvvm.Native;
using SDFInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class AnalysisChildViewModel : NotifyPropertyChangedBase
    {
        private bool isAnalysis;
        public bool IsAnalysis
        {
            get => isAnalysis;
            set => Set(ref isAnalysis, value);
        }

        private ICommand runAnalysisCommand;
        public ICommand RunAnalysisCommand => runAnalysisCommand ?? (runAnalysisCommand = new SimpleCommand(RunAnalysisImpl));

        /// <summary>
        /// IsAnalysis stays true only while RunAnalysis is executing, and the finally block resets
        /// it even if RunAnalysis throws.
        /// </summary>
        private void RunAnalysisImpl()
        {
            IsAnalysis = true;
            try
            {
                RunAnalysis();
            }
            finally
            {
                IsAnalysis = false;
            }
        }

        protected virtual void RunAnalysis()
        {
        }

        private ICommand stopAnalysisCommand;
        public ICommand StopAnalysisCommand => stopAnalysisCommand ?? (stopAnalysisCommand = new SimpleCommand(StopAnalysis));

        /// <summary>
        /// The base version only clears IsAnalysis, so overrides stop the real work first and then
        /// call it.
        /// </summary>
        protected virtual void StopAnalysis()
        {
            IsAnalysis = false;
        }

        private bool isActive;
        public bool IsActive
        {
            get => isActive;
            // Only a change to true raises AnalysisActivated, through OnActiveAnalysisChanged. The
            // parent uses that event to switch off the sibling analyses.
            set => SetAndRun(ref isActive, value, OnActiveAnalysisChanged);
        }

        private bool canRunAnalysis;
        public bool CanRunAnalysis
        {
            get => canRunAnalysis;
            set => Set(ref canRunAnalysis, value);
        }

        public event EventHandler<AnalysisChildViewModel> AnalysisActivated;
        private void OnActiveAnalysisChanged()
        {
            if (isActive)
            {
                // This child is passed both as the sender and as the event argument, so handlers
                // can read it from either one.
                AnalysisActivated?.Invoke(this, this);
            }
        }

        public event EventHandler CollectionChanged;

        protected bool SuppressCollectionChangedEvent { get; set; }

        /// <summary>
        /// Every collection notification from this class and its subclasses goes through this gate.
        /// That lets bulk rebuilds set SuppressCollectionChangedEvent and stay silent.
        /// </summary>
        protected void NotifyCollectionChanged()
        {
            if (!SuppressCollectionChangedEvent)
            {
                CollectionChanged?.Invoke(this, null);
            }
        }

        public event EventHandler OutputExpressionAdded;
        private void NotifyOutputExpressionAdded(OutputExpressionViewModel viewModel)
        {
            // The new expression view model is passed as the sender, not this child, so handlers
            // must cast the sender to get the added item.
            OutputExpressionAdded?.Invoke(viewModel, null);
            NotifyCollectionChanged();
        }

        public event EventHandler OutputExpressionDialogClosed;
        protected void NotifyOutputExpressionDialogClosed(OutputExpressionViewModel viewModel)
        {
            OutputExpressionDialogClosed?.Invoke(viewModel, null);
        }

        public OutputExpressionViewModel ActiveOutputExpression { get; set; }

        /// <summary>
        /// The new item goes right after the active expression, or at the end when none is active.
        /// For example, with three items and the active one at index 0 it is inserted at 1. With no
        /// active item, IndexOf gives -1, selectedIndex becomes 2 and the insert is at 3. With an
        /// empty list, selectedIndex is -1, the insert is at 0 and there is no source to inherit
        /// from. The repository inserts at the same index first, which keeps the model and view
        /// lists aligned.
        /// </summary>
        protected void AddOutputExpressionBase(ObservableCollectionEx<OutputExpressionViewModel> outputExpressions)
        {
            int selectedIndex = outputExpressions.IndexOf(ActiveOutputExpression);
            if (selectedIndex == -1)
            {
                selectedIndex = outputExpressions.Count - 1;
            }

            int indexToInsert = selectedIndex + 1;

            OutputExpressionViewModel viewModel = new OutputExpressionViewModel(RepositoryAddOutputExpression(indexToInsert));
            
            // If there is a selected expression, inherit plot and axis values (but not type) when adding a new one.
            OutputExpressionViewModel sourceViewModel = outputExpressions.Count > 0 ? outputExpressions[selectedIndex] : null;
            InheritOutputExpression(sourceViewModel, viewModel);
            
            outputExpressions.Insert(indexToInsert, viewModel);

            UpdateOutputExpressionsTotalPlots(outputExpressions);

            NotifyOutputExpressionAdded(viewModel);
        }

        /// <summary>
        /// Only Plot and Axis are copied. A null on either side makes this a no-op.
        /// </summary>
        private void InheritOutputExpression(OutputExpressionViewModel source, OutputExpressionViewModel dest)
        {
            if (source == null || dest == null)
            {
                return;
            }

            dest.Plot = source.Plot;
            dest.Axis = source.Axis;
        }

        protected virtual OutputExpression RepositoryAddOutputExpression(int indexToInsert)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Opens the repository's expression dialog with the waves available for this result type
        /// and the current counts. For example, axes 0 and 2 give totalAxis 3. Both Max calls need
        /// a non-empty collection, which holds when viewModel comes from it. The edited data is
        /// written back, and plot counts are refreshed, only when the dialog returns true. The
        /// dialog-closed event is raised either way.
        /// </summary>
        protected void SelectOutputExpressionBase(OutputExpressionViewModel viewModel, ObservableCollectionEx<OutputExpressionViewModel> outputExpressions, IRepository repository, DataSource dataSource, SimulationResultType resultType)
        {
            Dictionary<string, List<string>> simulationOperands = repository.GetSimulationWaves(dataSource, resultType);

            int totalPlots = GetTotalPlots(outputExpressions);
            int totalAxis = outputExpressions.Select(x => x.Axis).Max() + 1;

            TExpressionData expressionData = viewModel.GetExpressionData();
            if (repository.ShowOutputExpressionDialog(ref expressionData, simulationOperands, viewModel.Source.Measurements, resultType, totalPlots, totalAxis, string.Empty, true, false, false))
            {
                viewModel.SetExpressionData(expressionData);
                viewModel.UpdateMeasurements();

                UpdateOutputExpressionsTotalPlots(outputExpressions);

                NotifyCollectionChanged();
            }
            NotifyOutputExpressionDialogClosed(viewModel);
        }

        public OutputExpressionDropHandler OutputExpressionDropHandler { get; }

        /// <summary>
        /// The constructor is protected, so the class is only ever built as a specific analysis.
        /// Every instance listens to its own drop handler.
        /// </summary>
        protected AnalysisChildViewModel()
        {
            OutputExpressionDropHandler = new OutputExpressionDropHandler();
            OutputExpressionDropHandler.OnDrop += OnDropOutputExpression;
        }

        private void OnDropOutputExpression(object sender, OutputExpressionDropHandler.EventArgs e)
        {
            MoveOutputExpressionModel(e.OldIndex, e.NewIndex);
            NotifyCollectionChanged();
        }

        /// <summary>
        /// The item is removed before it is reinserted, so newIndex counts positions after the
        /// removal. For example, moving index 0 to 2 in [A,B,C] gives [B,C,A].
        /// </summary>
        private void MoveOutputExpressionModel(int oldIndex, int newIndex)
        {
            List<OutputExpression> modelOutputExpressions = GetModelOutputExpressions();

            OutputExpression outputExpressionModel = modelOutputExpressions[oldIndex];
            modelOutputExpressions.RemoveAt(oldIndex);
            modelOutputExpressions.Insert(newIndex, outputExpressionModel);
        }

        protected virtual List<OutputExpression> GetModelOutputExpressions()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// An empty list returns early because Max over an empty sequence would throw. Each item is
        /// told the same total, which is the highest zero-based plot number plus one. For example,
        /// plots 0, 1 and 1 give 2.
        /// </summary>
        public void UpdateOutputExpressionsTotalPlots(ObservableCollectionEx<OutputExpressionViewModel> outputExpressions)
        {
            if (outputExpressions.Count == 0)
            {
                return;
            }

            int totalPlots = GetTotalPlots(outputExpressions);
            outputExpressions.ForEach(x => x.UpdateTotalPlots(totalPlots));
        }

        private int GetTotalPlots(ObservableCollectionEx<OutputExpressionViewModel> outputExpressions)
        {
            return outputExpressions.Select(x => x.Plot).Max() + 1;
        }
    }
}
