/*
 * Turns every HarnessLogicalSignal in the document into a NetSignalAdapter listing the items its
 * two ends attach to. Each end is matched by its connected component id and pin id against the
 * document's component adapters. When no pin matches and the end's pin id is empty, the end is
 * looked up among the no-connect adapters, and that adapter's virtual pin is used. The list
 * therefore holds zero, one or two items, end 1 before end 2. Each adapter gets its net indices
 * before the base Collect sorts the results.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.Adapters.Collectors;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public class NetSignalAdaptersCollector : SignalAdaptersCollector
    {
        public NetSignalAdaptersCollector(DocumentAdapter documentAdapter, NetIndexCollector netIndexCollector)
            : base(documentAdapter, netIndexCollector)
        {
        }

        protected override void CollectSignals(List<SignalAdapterBase> signalAdapters)
        {
            var componentAdapters = DocumentAdapter.ComponentAdapters;

            foreach (var wire in DocumentAdapter.Document.GetPlaceableObjectsByType<HarnessLogicalSignal>())
            {
                var connectedObjectsIds = new List<NetItemAdapter>();

                // Holds the matched component adapter, or null when no component has the end's
                // component id; the null-conditional then leaves the pin null too.
                var componentId = componentAdapters.FirstOrDefault(componentAdapter => componentAdapter.Layer2Id == wire.EndJunction1ConnectedComponentId);
                var firstPinAdapter = componentId?.PinAdapters.FirstOrDefault(pinAdapter => pinAdapter.Layer2Id == wire.EndJunction1ConnectedPinId);

                if (firstPinAdapter != null)
                {
                    connectedObjectsIds.Add(firstPinAdapter);
                }
                else
                {
                    // Only an end with an empty pin id is tried as a no-connect; an end that names
                    // a pin which is not found adds nothing.
                    if (wire.EndJunction1ConnectedPinId.IsEmpty)
                    {
                        var noConnect = DocumentAdapter.NoConnectsAdapters.FirstOrDefault(n => n.Layer2Id == wire.EndJunction1ConnectedComponentId);
                        if (noConnect != null)
                        {
                            connectedObjectsIds.Add(noConnect.VirtualPin);
                        }
                    }
                }

                // End 2 repeats the same lookup, reusing the variable from end 1.
                componentId = componentAdapters.FirstOrDefault(componentAdapter => componentAdapter.Layer2Id == wire.EndJunction2ConnectedComponentId);
                var secondPinAdapter = componentId?.PinAdapters.FirstOrDefault(pinAdapter => pinAdapter.Layer2Id == wire.EndJunction2ConnectedPinId);

                if (secondPinAdapter != null)
                {
                    connectedObjectsIds.Add(secondPinAdapter);
                }
                else //if unconnected then collect No connect terminal
                {
                    if (wire.EndJunction2ConnectedPinId.IsEmpty)
                    {
                        var noConnect = DocumentAdapter.NoConnectsAdapters.FirstOrDefault(n => n.Layer2Id == wire.EndJunction2ConnectedComponentId);
                        if (noConnect != null)
                        {
                            connectedObjectsIds.Add(noConnect.VirtualPin);
                        }
                    }
                }

                // Net indices come from the NetIndexCollector passed to the constructor and are
                // assigned before the adapter joins the list.
                var netSignalAdapter = new NetSignalAdapter(Guid.NewGuid(), wire, connectedObjectsIds, DocumentAdapter);
                netSignalAdapter.AssignNetIndices(NetIndexCollector);
                signalAdapters.Add(netSignalAdapter);
            }
        }
    }
}
