/*
 * Holds the preparation step's state: a localized step name, a settable status, and whether
 * interactive probe mode is on. It also holds the probe and simulation source lists, which are
 * created empty and, having no setters, can only be changed in place.
 */
using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Preparation
{
    public class PreparationModel : ISimulationStep
    {
        public PreparationModel()
        {
            Probes = new List<ProbeSource>();
            SimulationSources = new List<SimulationSource>();
        }

        public string StepName => Properties.Resources.PreparationStep_Name;

        public StepStatus StepStatus
        {
            get;
            set;
        }

        public List<ProbeSource> Probes
        {
            get;
        }

        public List<SimulationSource> SimulationSources
        {
            get;
        }

        public bool InteractiveProbeMode
        {
            get;
            set;
        }
    }
}
