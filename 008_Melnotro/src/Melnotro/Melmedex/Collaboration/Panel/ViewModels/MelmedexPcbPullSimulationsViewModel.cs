using System.Collections.Generic;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    /// <summary>
    /// The simulation result files a pull from Melmedex brought; there is nothing to apply (in no
    /// file; written from the pull action).
    /// </summary>
    public class MelmedexPcbPullSimulationsViewModel : PullChangesViewModel
    {
        public MelmedexPcbPullSimulationsViewModel(IReadOnlyList<string> simulationFiles)
        {
            SimulationFiles = simulationFiles;
        }

        public IReadOnlyList<string> SimulationFiles { get; }

        protected override void OnApplyChanges()
        {
            OnCloseChanges();
        }
    }
}
