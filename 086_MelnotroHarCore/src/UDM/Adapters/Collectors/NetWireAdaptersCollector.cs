/*
 * Builds a NetWireAdapter for each wire of a wiring diagram, gathering everything the wire
 * touches. Component pins are matched by the two end junction pin ids, and the wire's segments are
 * wrapped as NetLineSegmentAdapters. Splices, inline splices and no-connects are taken from the
 * diagram adapter's existing lists when their Layer2Id equals an end-connected object id. Inline
 * splices are also taken when listed in ConnectedInlineSplicesIds. Wire breaks are created anew
 * here. Each picked item gets the NetIndexCollector lookup as its provider before the wire adapter
 * is built.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Har.WiringDiagram.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public class NetWireAdaptersCollector : NetLineAdaptersCollector
    {
        /// <summary>
        /// Re-exposes the base document adapter as WiringDiagramAdapter, which the constructor
        /// requires, so the splice, inline splice and no-connect lists are reachable.
        /// </summary>
        protected new WiringDiagramAdapter DocumentAdapter => base.DocumentAdapter as WiringDiagramAdapter;
        public NetWireAdaptersCollector(WiringDiagramAdapter documentAdapter, NetIndexCollector netIndexCollector) : base(documentAdapter, netIndexCollector)
        {
        }

        protected override void CollectLines(List<NetLineAdapter> netLineAdapters)
        {
            var componentAdapters = DocumentAdapter.ComponentAdapters;

            // Each wire returned here gets exactly one adapter; the compound-wire check further
            // down decides where its wire breaks come from.
            foreach (var harnessWire in DocumentAdapter.Document.GetWires(withCompoundInPlaceOfPartial: false))
            {
                var connectedPinAdapter = new List<PinAdapter>();
                var netLineSegmentAdapters = new List<NetLineSegmentAdapter>();
                var spliceAdapters = new List<SpliceAdapter>();
                var inlineSpliceAdapters = new List<InlineSpliceAdapter>();
                var noConnectAdapters = new List<NoConnectAdapter>();
                var wireBreakAdapters = new List<WireBreakAdapter>();

                var pinId1 = harnessWire.EndJunction1.PinId;
                var pinId2 = harnessWire.EndJunction2.PinId;

                // Searches the pins of all components, not one; the first pin whose Layer2Id
                // equals the end's pin id wins. An unmatched end adds nothing, so the list holds
                // zero to two pins, end 1 first.
                var componentFirstPin = componentAdapters.SelectMany(componentAdapter => componentAdapter.PinAdapters).FirstOrDefault(pinAdapter => pinAdapter.Layer2Id == pinId1);
                if (componentFirstPin != null)
                {
                    connectedPinAdapter.Add(componentFirstPin);
                }
                var componentSecondPin = componentAdapters.SelectMany(componentAdapter => componentAdapter.PinAdapters).FirstOrDefault(pinAdapter => pinAdapter.Layer2Id == pinId2);
                if (componentSecondPin != null)
                {
                    connectedPinAdapter.Add(componentSecondPin);
                }

                foreach (var harnessSegment in harnessWire.GetSegments())
                {
                    netLineSegmentAdapters.Add(new NetLineSegmentAdapter(Guid.NewGuid(), harnessSegment, DocumentAdapter));
                }

                // These two ids drive the splice, inline splice and no-connect lookups below, and
                // the wire-break lookup for non-compound wires.
                var connectedObjectsIds = new Layer2Id[] { harnessWire.EndJunction1ConnectedObjectId, harnessWire.EndJunction2ConnectedObjectId };

                foreach (SpliceAdapter splice in DocumentAdapter.SpliceAdapters.Where(splice => connectedObjectsIds.Contains(splice.Layer2Id)))
                {
                    // Splice adapters come from the diagram's shared list, so a splice touched by
                    // several wires has its provider set again for each of them.
                    splice.SetNetsIndicesProvider(NetIndexCollector.GetIndexFor);
                    spliceAdapters.Add(splice);
                }

                //collect all inlineSplices - first - all that are placed under wire in a single-wire way(Solo wires), second - from compound wires that appear in documents from prev versions
                foreach (var inlineSplice in DocumentAdapter.InlineSpliceAdapters.Where(inlineSplice => connectedObjectsIds.Contains(inlineSplice.Layer2Id)))
                {
                    inlineSplice.SetNetsIndicesProvider(NetIndexCollector.GetIndexFor);
                    inlineSpliceAdapters.Add(inlineSplice);
                }

                foreach (var inlineSplice in DocumentAdapter.InlineSpliceAdapters.Where(inlineSplice => harnessWire.ConnectedInlineSplicesIds.Contains(inlineSplice.Layer2Id)))
                {
                    inlineSplice.SetNetsIndicesProvider(NetIndexCollector.GetIndexFor);
                    inlineSpliceAdapters.Add(inlineSplice);
                }


                foreach (NoConnectAdapter noConnect in DocumentAdapter.NoConnectsAdapters.Where(noConnect => connectedObjectsIds.Contains(noConnect.Layer2Id)))
                {
                    noConnect.SetNetsIndicesProvider(NetIndexCollector.GetIndexFor);
                    noConnectAdapters.Add(noConnect);
                }

                // Creates a WireBreakAdapter only when the id resolves to a HarnessWireBreak in
                // the document; an id of any other object, or of none, adds nothing.
                void AddWireBreaks(Layer2Id potentialWireBreakId)
                {
                    if (((HarnessDocument)DocumentAdapter.Document).GetPlaceableObject(potentialWireBreakId) is HarnessWireBreak wireBreak)
                    {
                        var wireBreakAdapter = new WireBreakAdapter(Guid.NewGuid(), wireBreak, DocumentAdapter);
                        wireBreakAdapter.SetNetsIndicesProvider(NetIndexCollector.GetIndexFor);
                        wireBreakAdapters.Add(wireBreakAdapter);
                    }
                }

                // A compound wire takes its breaks from its own WireBreaksIds; any other wire
                // checks its two end-connected object ids.
                if (harnessWire is HarnessCompoundWire compoundWire)
                {
                    compoundWire.WireBreaksIds.ForEach(AddWireBreaks);
                }
                else
                {
                    connectedObjectsIds.ForEach(AddWireBreaks);
                }

                var netWireAdapter = new NetWireAdapter(Guid.NewGuid(), harnessWire, netLineSegmentAdapters, DocumentAdapter, connectedPinAdapter, spliceAdapters, inlineSpliceAdapters, noConnectAdapters, wireBreakAdapters);
                // The wire's own net indices are assigned after all of its connected items have
                // their providers set.
                netWireAdapter.AssignNetIndices(NetIndexCollector);
                netLineAdapters.Add(netWireAdapter);
            }
        }
    }
}
