/*
 * Turns the hidden pins collected in CompilationState into signals in two passes. In the first
 * pass, each visited hidden pin whose id and hierarchy path are not yet visited gets a normal
 * signal built from a new out-link. Alternate hidden pins on the same hidden net that come from an
 * alternate of the same part and share the designator are then attached to that pin's signals and
 * dropped from the pending map. In the second pass, each net name still in that map gets one
 * signal from its remaining pins, so pins merged in the first pass are not counted twice.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Common;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Compiler.Processors;

/// <summary>
/// Processes the hidden pins.
/// </summary>
public class HiddenPinsProcessor : IObjectsProcessor
{
    private readonly SignalsCreator signalsCreator;
    private readonly Model.CompiledData compiledData;

    /// <summary>
    /// Initializes a new instance of the <see cref="HiddenPinsProcessor"/> class.
    /// </summary>
    /// <param name="signalsCreator">The signals creator.</param>
    /// <param name="compiledData">The compiled data.</param>
    public HiddenPinsProcessor(SignalsCreator signalsCreator, Model.CompiledData compiledData)
    {
        this.signalsCreator = signalsCreator;
        this.compiledData = compiledData;
    }

    /// <inheritdoc />
    public void Process(CompilationState compilationState)
    {
        foreach (PinInfo hiddenPin in compilationState.VisitedHiddenPins)
        {
            // A pin already covered by a signal under this hierarchy path gets no new signal, but
            // its alternates are still merged below.
            if (!compilationState.IsVisited(hiddenPin.Value.Id, hiddenPin.HierarchyPath))
            {
                // A new Layer3Id is generated for every out-link, so each hidden pin signal gets
                // its own identity.
                var outLinkInfo = new OutLinkInfo(Layer3Id.Create(), TObjectId.ePin, (IOutLink)hiddenPin.Value, hiddenPin.HierarchyPath);
                SignalInfo signalInfo = signalsCreator.CreateSignal(outLinkInfo, SignalType.eNormal);
                compilationState.AddVisitedConnectionLinks(signalInfo);

                compilationState.AddVisitedPins(signalsCreator.GetVisitedPins(), signalInfo);

                compiledData.AddSignal(signalInfo);
            }

            TryAddAlternateHiddenPinsToHiddenPinSignals(hiddenPin, compilationState);
        }

        // By this point only alternate pins that matched no hidden pin are left in the map.
        MultiMap<string, PinInfo> alternateHiddenPinVisited = compilationState.VisitedAlternateHiddenPins;
        foreach (string net in alternateHiddenPinVisited.Keys)
        {
            // All remaining alternate pins under one net name become a single signal.
            SignalInfo signalInfo = signalsCreator.CreateSignal(net, alternateHiddenPinVisited[net].ToList());
            compilationState.AddVisitedPins(signalsCreator.GetVisitedPins(), signalInfo);

            compiledData.AddSignal(signalInfo);
        }
    }

    private void TryAddAlternateHiddenPinsToHiddenPinSignals(PinInfo hiddenPin, CompilationState compilationState)
    {
        // Values that are not HiddenPin, and an empty net name, leave nothing to merge.
        string? hiddenNetName = (hiddenPin.Value as HiddenPin)?.GetHiddenNetName();
        if (!string.IsNullOrEmpty(hiddenNetName) && compilationState.VisitedAlternateHiddenPins.TryGetValue(hiddenNetName, out IReadOnlyList<PinInfo>? visitedPins))
        {
            // Iterates from the end, so that indexes not yet visited stay valid if Remove shrinks
            // the list being read.
            for (int i = visitedPins.Count - 1; i >= 0; i--)
            {
                PinInfo visitedAlternateHiddenPin = visitedPins[i];
                if (visitedAlternateHiddenPin.Part is AlternatePartInfo alternatePart)
                {
                    // A pin matches when its alternate's original part is the hidden pin's part
                    // and its designator is equal ignoring case, so "u1" matches "U1".
                    if (alternatePart.OriginalPartInfo.Id.Equals(hiddenPin.Part.Id) && visitedAlternateHiddenPin.GetDesignator().Equals(hiddenPin.GetDesignator(), StringComparison.OrdinalIgnoreCase))
                    {
                        hiddenPin.GlobalSignal.AddPin(visitedAlternateHiddenPin);
                        hiddenPin.LocalSignal.AddPin(visitedAlternateHiddenPin);

                        compilationState.VisitedAlternateHiddenPins.Remove(hiddenNetName, visitedAlternateHiddenPin);
                    }
                }
            }
        }
    }
}
