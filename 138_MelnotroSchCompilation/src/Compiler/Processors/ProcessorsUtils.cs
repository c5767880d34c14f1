/*
 * Helpers that link local signals of different kinds that share a schematic and a hierarchy path.
 * A sub-signal is linked to a wide signal, a wide signal to a bus, and a wide signal's sub-signal
 * ids are copied into the bus context. Links are recorded only in contexts of the expected type;
 * contexts of other types are left untouched.
 */
namespace Melnotro.Sch.Compilation.Compiler.Processors;

using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;

public static class ProcessorsUtils
{
    /// <summary>
    /// Does nothing if either global signal is null. A local wide signal with no matching local
    /// sub-signal is skipped.
    /// </summary>
    public static void TryConnectSubAndWideSignalsLocally(
        GlobalSignalInfo? globalSubSignal,
        GlobalSignalInfo? globalWideSignal)
    {
        if (globalSubSignal == null || globalWideSignal == null)
            return;
        
        foreach (var localWideSignal in globalWideSignal.LocalSignals)
        {
            var localSubSignal = globalSubSignal.LocalSignals.FirstOrDefault(
                signal =>
                    signal.SchematicData.Id.Equals(localWideSignal.SchematicData.Id) &&
                    signal.HierarchyPath.Equals(localWideSignal.HierarchyPath));
            
            if (localSubSignal == null)
                continue;

            if (localWideSignal.Context is WideSignalContext wideSignalContext)
                wideSignalContext.AddSubSignalId(localSubSignal.Id);
                        
            if (localSubSignal.Context is SubSignalContext subSignalContext)
            {
                // Only an unset wide-signal id is filled in, so the first wide signal linked to a
                // sub-signal keeps the link.
                if (subSignalContext.WideSignalId.Equals(Layer3Id.Empty))
                    subSignalContext.SetWideSignalId(localWideSignal.Id);
            }
        }
    }
    
    /// <summary>
    /// Each local wide signal must have a local bus signal with the same schematic and hierarchy
    /// path. First throws InvalidOperationException if none is found.
    /// </summary>
    public static void TryConnectBusAndWideSignalsLocally(
        GlobalSignalInfo? globalBusSignal, 
        GlobalSignalInfo? globalWideSignal,
        Dictionary<Layer3Id, WideSignalContext>? wideSignalsContexts = null)
    {
        if (globalBusSignal == null || globalWideSignal == null)
            return;
        
        foreach (var localWideSignal in globalWideSignal.LocalSignals)
        {
            var localBusSignal = globalBusSignal
                .LocalSignals
                .First(signal =>
                    signal.SchematicData.Id.Equals(localWideSignal.SchematicData.Id) && 
                    signal.HierarchyPath.Equals(localWideSignal.HierarchyPath));
            
            CopyWideSignalSubSignalsToBusSignal(localBusSignal, localWideSignal, wideSignalsContexts);
                        
            if (localBusSignal.Context is BusSignalContext busSignalContext)
                busSignalContext.AddWideSignalId(localWideSignal.Id);
        }
    }
    
    /// <summary>
    /// Copies the wide signal's sub-signal ids into the bus context and, when a dictionary is
    /// given, records the wide context under the wide signal's id. Dictionary.Add throws if that id
    /// is already present.
    /// </summary>
    public static void CopyWideSignalSubSignalsToBusSignal(
        SignalInfo busSignal,
        SignalInfo wideSignal,
        Dictionary<Layer3Id, WideSignalContext>? wideSignalsContexts = null)
    {
        if (busSignal.Context is not BusSignalContext busSignalContext ||
            wideSignal.Context is not WideSignalContext wideSignalContext)
            return;
        
        wideSignalsContexts?.Add(wideSignal.Id, wideSignalContext);
        
        foreach (var subSignalId in wideSignalContext.SubSignalsIds)
            busSignalContext.AddSubSignalId(subSignalId);
    }
}
