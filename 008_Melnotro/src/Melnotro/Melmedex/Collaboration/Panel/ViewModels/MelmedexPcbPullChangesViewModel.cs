using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Core.Interfaces;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    /// <summary>
    /// The design changes of a pull from Melmedex, shown with the simulation results that came with
    /// them (none when the pull held no report) (in no file; written from the pull action).
    /// </summary>
    public class MelmedexPcbPullChangesViewModel : McadPcbPullChangesViewModel
    {
        public MelmedexPcbPullChangesViewModel(IList<DesignChangeItemsViewModel> designChanges,
            MelmedexPcbPullSimulationsViewModel simulations, UserActionsData userActionsData,
            IComponentCompositionService compositionService)
            : base(designChanges, userActionsData, compositionService)
        {
            Simulations = simulations;
        }

        public MelmedexPcbPullSimulationsViewModel Simulations { get; }
    }
}
