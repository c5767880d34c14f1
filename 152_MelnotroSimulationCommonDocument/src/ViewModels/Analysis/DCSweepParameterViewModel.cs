/*
 * Row view model for one DC sweep parameter. Its behaviour comes from SweepParameterViewModelBase,
 * and Source casts the base Model to DCSweepParameter, giving null when Model is some other type.
 */
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class DCSweepParameterViewModel : SweepParameterViewModelBase
    {
        public DCSweepParameterViewModel(DCSweepParameter model, List<string> availableParameters, IRepository repository)
            : base(model, availableParameters, repository)
        {
        }

        public DCSweepParameter Source => Model as DCSweepParameter;
    }
}
