/*
 * Groups the pins of a layout drawing into net signals by walking harness wire data. Starting from
 * each wire, it follows wire ends, splices and inline splices and collects each layout pin it
 * reaches. Each non-empty group becomes a LayoutNetSignalAdapter with net indices assigned. One
 * visited-wire list is shared across the whole pass, so a wire swept into an earlier signal starts
 * no new one. CollectSignalPins and MoveOtherDirections call each other recursively, and
 * CollectDataFromPin decides whether a wire end stops the walk or continues it.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters.HarnessSource;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors;

public class LayoutNetSignalAdaptersCollector : SignalAdaptersCollector
{
    public LayoutNetSignalAdaptersCollector(DocumentAdapter documentAdapter, NetIndexCollector netIndexCollector) : base(documentAdapter, netIndexCollector)
    {
    }

    protected override void CollectSignals(List<SignalAdapterBase> signalAdapters)
    {
        // One list is shared by all start wires, which keeps each wire in at most one signal.
        // Contains is a linear search on a list.
        var visitedWireIds = new List<HarnessWireData>();

        foreach (var wire in DocumentAdapter.Document.GetCoreNonCanvasObjectsByType<HarnessWireData>())
        {
            var currentPinAdapters = new List<PinAdapter>();

            CollectSignalPins(wire, currentPinAdapters, visitedWireIds);

            // A wire whose walk reaches no known pin adapter, or was already visited, produces no
            // signal.
            if (currentPinAdapters.Count > 0)
            {
                // The signal is created with Layer2Id.Empty. Net indices are assigned right after
                // creation and before the signal is added.
                var signalAdapter = new LayoutNetSignalAdapter(Guid.NewGuid(), Layer2Id.Empty, currentPinAdapters, DocumentAdapter);
                signalAdapter.AssignNetIndices(NetIndexCollector);

                signalAdapters.Add(signalAdapter);
            }
        }
    }

    /// <summary>
    /// Depth-first walk: it marks the wire, collects pins at its ends, and recurses only from an
    /// end that is not a layout pin.
    /// </summary>
    private void CollectSignalPins(HarnessWireData wireData, List<PinAdapter> pinAdapters, List<HarnessWireData> visitedWires)
    {
        if (visitedWires.Contains(wireData))
        {
            return;
        }

        visitedWires.Add(wireData);

        // Both ends are checked before any recursion, so the pins at this wire's own ends come
        // before pins farther along the net.
        var end1Collected = CollectDataFromPin(wireData.EndJunction1ConnectedObjectId, pinAdapters);
        var end2Collected = CollectDataFromPin(wireData.EndJunction2ConnectedObjectId, pinAdapters);

        if (!end1Collected)
        {
            MoveOtherDirections(wireData.EndJunction1ConnectedObjectId, pinAdapters, visitedWires);
        }

        if (!end2Collected)
        {
            MoveOtherDirections(wireData.EndJunction2ConnectedObjectId, pinAdapters, visitedWires);
        }

        // Inline splices attached along the wire are followed no matter what sits at its two ends.
        foreach (var inlineSpliceId in wireData.ConnectedInlineSplicesIds)
        {
            MoveOtherDirections(inlineSpliceId, pinAdapters, visitedWires);
        }
    }

    /// <summary>
    /// Returns true whenever the object is a layout pin, even if no matching pin adapter exists, so
    /// the walk never passes through a pin. The adapter is found first by the pin's owning
    /// component id and then by the pin id.
    /// </summary>
    private bool CollectDataFromPin(Layer2Id connectedObjectId, List<PinAdapter> pinAdapters)
    {
        var connectedObject = DocumentAdapter.Document.GetCoreCanvasObject(connectedObjectId);

        if (connectedObject is HarnessLayoutPin layoutPin)
        {
            var pinAdapter = DocumentAdapter.ComponentAdapters.FirstOrDefault(componentAdapter => componentAdapter.Layer2Id == layoutPin.OwnerObject.Id)?
                                                              .PinAdapters
                                                              .FirstOrDefault(pinAdapter => pinAdapter.Layer2Id == layoutPin.Id);

            if (pinAdapter != null)
            {
                pinAdapters.Add(pinAdapter);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Only splice data continues the walk. Any other object at a wire end stops it there.
    /// </summary>
    private void MoveOtherDirections(Layer2Id connectedObjectId, List<PinAdapter> pinAdapters, List<HarnessWireData> visitedWires)
    {
        if (DocumentAdapter.Document.GetCoreNonCanvasObject(connectedObjectId) is HarnessSpliceData harnessSpliceData)
        {
            var document = DocumentAdapter.Document;

            foreach (var connectedWiresId in harnessSpliceData.ConnectedWiresIds)
            {
                if (document.GetCoreNonCanvasObject(connectedWiresId) is HarnessWireData connectedWire)
                {
                    CollectSignalPins(connectedWire, pinAdapters, visitedWires);
                }
            }

            // An inline splice also continues along its inline wire. This wire is followed in
            // addition to the wires in ConnectedWiresIds.
            if (harnessSpliceData is HarnessInlineSpliceData inlineSplice)
            {
                if (document.GetCoreNonCanvasObject(inlineSplice.ConnectedInlineWireId) is HarnessWireData connectedInlineWire)
                {
                    CollectSignalPins(connectedInlineWire, pinAdapters, visitedWires);
                }
            }
        }
    }
}
