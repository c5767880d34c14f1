/*
 * Holds one simulation's state as settable properties: the current data source and a model for
 * each step, with no logic of its own.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;

namespace Melnotro.Simulation.Common.DocumentViews.Models;

public class SimulationModel
{
    public DataSource CurrentDataSource { get; set; }

    /// <summary>
    /// No step model is created here, so each stays null until assigned.
    /// </summary>
    public VerificationModel VerificationStep { get; set; }

    public PreparationModel PreparationStep { get; set; }

    public AnalysisSetupModel AnalysisSetupStep { get; set; }

    public SimulationResultsModel ResultsStep { get; set; }
}
