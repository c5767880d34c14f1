/*
 * Debug hook for the core. It writes log lines to a debug view at an NLog level and exports or
 * verifies the model. It creates a model exporter over an id-to-object delegate, brackets work
 * with progress start and end calls per ProgressType, reports processing time and shuts down.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using NLog;

namespace Melnotro.Sch.Core.Debug;

public interface IDebugAccess
{
    void DebugViewAddLine(string logMessage, LogLevel logDataLogLevel);
    void ExportModelToTextFile(SchematicData schematicDataToCompare, string additionalFilesNamesValue = "");
    IModelExporter CreateModelExporter(Func<Layer2Id, CoreObject> dataProvider);
    void ProgressStart(ProgressType progress);
    void ProgressEnd(ProgressType progress);
    void ShutDown();
    void ProcessingTime(TimeSpan elapsedProcessingTime);
    void VerifyModel(ProjectChangesWatcher projectWatcher, string currentDocumentPath, string activeDocumentPath);
}

/// <summary>
/// Kinds of work reported through ProgressStart and ProgressEnd. No member has an explicit value,
/// so they are numbered from zero in declaration order.
/// </summary>
public enum ProgressType
{
    eLayer2, eLayer3, eUdm, eNotification, ePaint,
    // Part 138's progress with no declared progress of the same meaning.
    SchematicCompilationProgress
}
