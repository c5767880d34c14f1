using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Services;

namespace SIAnalyzer.Services;

/// <summary>
/// The simulation log (no file of this part held it; written from its callers): each message goes to
/// the workspace's messages panel under the analyzer's name, with the document's file and the level
/// its severity names.
/// </summary>
internal class SimulationLogger : ISimulationLogger
{
    public void ReportSimulationLog(ISIADocument document, SimulationLogItemSeverity severity, string message)
    {
        var errorLevel = severity switch
        {
            SimulationLogItemSeverity.Error => TErrorLevel.eErrorLevelError,
            SimulationLogItemSeverity.Warning => TErrorLevel.eErrorLevelWarning,
            _ => TErrorLevel.eErrorLevelNoReport,
        };
        DXP.Utils.AddWorkspaceMessage(message, "SI Analyzer by Keysight", document?.DocumentFileName, errorLevel, false, null, null, null, null);
    }
}
