/*
 * Wraps a results model as one step of a step list and mirrors each of the model's results as a
 * child view model that shares the same repository. The constructor fills Results once.
 * UpdateResults clears the list and rebuilds it from the model inside a using block, then calls
 * UpdateStatus. UpdateStatus raises change notifications for the step's status, name and list,
 * then passes the refresh down to every child.
 */
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Results
{
    public class SimulationResultsViewModel : BaseStepViewModel
    {
        private readonly SimulationResultsModel model;
        private readonly IRepository repository;

        public SimulationResultsViewModel(SimulationResultsModel model, IRepository repository)
        {
            this.model = model;
            this.repository = repository;
            Results = new ObservableCollectionEx<SimulationResultViewModel>();
            Results.AddRangeSuppressChangeEvents(model.Results.Select(
                x => new SimulationResultViewModel(x, repository)));
        }

        /// <summary>
        /// The count is appended only when the list is not empty. For example, a step named Results
        /// with 3 entries shows "Results (3)", and with no entries shows just "Results".
        /// </summary>
        public override string StepName => Results.Count != 0 ? $"{model.StepName} ({Results.Count})" : model.StepName;

        public override StepStatus StepStatus => model.StepStatus;

        public ObservableCollectionEx<SimulationResultViewModel> Results { get; }

        public void UpdateResults()
        {
            using (Results.DeclareSuppressChangeEventsBlock())
            {
                this.Results.Clear();
                Results.AddRange(model.Results.Select(x => new SimulationResultViewModel(x, repository)));
            }

            UpdateStatus();
        }

        public void UpdateStatus()
        {
            OnPropertyChanged(nameof(StepStatus));
            OnPropertyChanged(nameof(StepName));
            OnPropertyChanged(nameof(Results));

            foreach (var subResult in Results)
            {
                subResult.UpdateStatus();
            }
        }
    }
}
