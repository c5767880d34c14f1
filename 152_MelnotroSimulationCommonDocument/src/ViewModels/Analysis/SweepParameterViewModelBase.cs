/*
 * Holds the parts shared by sweep parameter view models. It wraps a SweepParameterBase, passes
 * Name and Enabled straight to it with change notifications, and exposes From, To and Step as
 * wrappers built once from the model's values. Renaming the parameter asks the repository to
 * update the model's default values and then re-raises From, To and Step.
 */
using System.Collections.Generic;
using Melnotro.Collections;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class SweepParameterViewModelBase : NotifyPropertyChangedBase
    {
        readonly IRepository repository;
        protected readonly SweepParameterBase Model;

        public SweepParameterViewModelBase(SweepParameterBase model, List<string> availableParameters, IRepository repository) 
        {
            this.repository = repository;
            Model = model;
            From = new DefValueStringViewModel(model.From);
            To = new DefValueStringViewModel(model.To);
            Step = new DefValueStringViewModel(model.Step);
            AvailableParameters = new ObservableCollectionEx<string>(availableParameters);
        }

        public string Name
        {
            get => Model.Name;
            set
            {
                Model.Name = value;
                OnPropertyChanged(nameof(Name));
                // Runs after the model already holds the new name, so the repository works with
                // the renamed parameter.
                UpdateDefaultValues();
            }
        }

        public bool Enabled
        {
            get => Model.Enabled;
            set
            {
                Model.Enabled = value;
                OnPropertyChanged(nameof(Enabled));
            }
        }

        public DefValueStringViewModel From { get; }
        public DefValueStringViewModel To { get; }
        public DefValueStringViewModel Step { get; }
        public ObservableCollectionEx<string> AvailableParameters { get; }

        /// <summary>
        /// The From, To and Step wrappers are not rebuilt here; only notifications for them are
        /// raised, so bindings read them again.
        /// </summary>
        public void UpdateDefaultValues()
        {
            repository.UpdateSweepParameterDefaultValues(Model);
            OnPropertyChanged(nameof(From));
            OnPropertyChanged(nameof(To));
            OnPropertyChanged(nameof(Step));
        }
    }
}
