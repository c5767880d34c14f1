/*
 * Builds signals for every net connection link, once for each hierarchy path of its schematic,
 * skipping links that are masked or have no active trace object. Repeat net links give one signal
 * per length reported by IsRepeatNetLink, each with its own visit key, and other links give a
 * single signal. Each new signal has its link visits and pins recorded in the shared
 * CompilationState and is then added to the compiled data.
 */
using Melnotro.Sch.Compilation;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;

namespace Melnotro.Sch.Compilation.Compiler.Processors;

/// <summary>
/// Processes the net links.
/// </summary>
public class NetLinksProcessor : IObjectsProcessor
{
    private readonly SignalsCreator signalsCreator;
    private readonly Model.CompiledData compiledData;

    /// <summary>
    /// Initializes a new instance of the <see cref="NetLinksProcessor"/> class.
    /// </summary>
    /// <param name="signalsCreator">The signal creator.</param>
    /// <param name="compiledData">The compiled data.</param>
    public NetLinksProcessor(SignalsCreator signalsCreator, Model.CompiledData compiledData)
    {
        this.signalsCreator = signalsCreator;
        this.compiledData = compiledData;
    }

    /// <inheritdoc />
    public void Process(CompilationState compilationState)
    {
        ProjectHierarchies projectHierarchies = compiledData.Hierarchies;

        foreach (ConnectionLink netLink in compiledData.Project.GetConnectionLinksByType(ConnectionType.eNet))
        {
            foreach (var hierarchyPath in projectHierarchies.GetAllHierarchy(netLink.GetSchematicId()))
            {
                ProcessNetLink(netLink, hierarchyPath, compilationState);
            }
        }
    }

    private void ProcessNetLink(ConnectionLink netLink, HierarchyPath hierarchyPath, CompilationState compilationState)
    {
        SchematicData schematic = netLink.GetSchematic(compiledData.Project.Schematics);

        // A masked link, or one with no active trace object on its schematic, produces no signal
        // at all.
        if (schematic.IsMasked(netLink) || !netLink.HasAnyTraceObjectActive(schematic))
        {
            return;
        }

        // For a repeat link, each length becomes the bus index of both the visit key and the
        // signal; for example, lengths [2, 4] produce two separate signals.
        if (ConnectionSignalUtils.IsRepeatNetLink(netLink, schematic, out List<int> lengths))
        {
            foreach (int length in lengths)
            {
                if (!compilationState.VisitedConnectionLinks.Contains(CompilationState.CreateConnectionLinkVisit(netLink, hierarchyPath, busIndexInHierarchyPath: length)))
                {
                    // The length is passed as the third argument, and -1 is passed as the fourth,
                    // as for ordinary nets.
                    SignalInfo signalInfo = signalsCreator.CreateSignal(netLink, hierarchyPath, length, -1, null);
                    ProcessSignal(signalInfo, compilationState);
                }
            }
        }
        else if (!compilationState.VisitedConnectionLinks.Contains(CompilationState.CreateConnectionLinkVisit(netLink, hierarchyPath)))
        {
            // Default index and -1 match the visit key checked above, which has no bus index.
            SignalInfo signalInfo = signalsCreator.CreateSignal(netLink, hierarchyPath, default, -1, null);
            ProcessSignal(signalInfo, compilationState);
        }
    }

    /// <summary>
    /// The order matters: the link visit is recorded before the pins, and the pins are read from
    /// the creator right after the signal was created.
    /// </summary>
    private void ProcessSignal(SignalInfo signalInfo, CompilationState compilationState)
    {
        compilationState.AddVisitedConnectionLinks(signalInfo);
        compilationState.AddVisitedPins(signalsCreator.GetVisitedPins(), signalInfo);
        compiledData.AddSignal(signalInfo);
    }
}
