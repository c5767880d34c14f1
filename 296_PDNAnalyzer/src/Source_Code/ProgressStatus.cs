/*
 * Stages of a simulation run: ODB, settings, then solver. The last three values are terminal
 * states.
 */
namespace PDNAnalyzer.Source_Code
{
    public enum ProgressStatus
    {
        NotStart,
        StartODB,
        FinishODB,
        StartSettings,
        FinishSettings,
        StartSolver,
        FinishSolver,
        InProcess,

        // final status
        Cancelled,
        EndFailed,
        EndSuccessfullly
    }
}
