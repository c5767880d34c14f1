/*
 * Builds one flat list of component adapters covering every document held by the flattened
 * document adapter. For each document, a fixed series of collectors runs in turn and appends to a
 * shared list. They cover placed components with their pins, free wires and cables, splices,
 * labels, connection points, layout coverings, shield and twist groups, and no-connects. Parts
 * associated with components, pin cavities, splices and connection points also become their own
 * adapters. Pin adapters get net indices through a provider delegate taken from the net index
 * collector. The finished list is sorted before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Aliases = Melnotro.Har.LayoutDrawing.Design;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public class FlattenedComponentAdaptersCollector
    {
        /// <summary>
        /// Supplies the documents to walk, the per-file lookup tables and the project data handed
        /// to bridges and adapters.
        /// </summary>
        private FlattenedDocumentAdapter FlattenedDocumentAdapter { get; }
        /// <summary>
        /// Its GetIndexFor method is handed to every pin adapter as the source of that pin's net
        /// indices.
        /// </summary>
        private NetIndexCollector NetIndexCollector { get; }

        public FlattenedComponentAdaptersCollector(FlattenedDocumentAdapter flattenedDocumentAdapter, NetIndexCollector netIndexCollector)
        {
            FlattenedDocumentAdapter = flattenedDocumentAdapter;
            NetIndexCollector = netIndexCollector;
        }

        /// <summary>
        /// Linear search: for each wire id, the whole cable list is scanned, so the cost grows with
        /// the product of both sizes. An empty wire sequence returns false.
        /// </summary>
        private static bool IsAnyWireInCable(IEnumerable<Layer2Id> wiresIds, IReadOnlyList<Layer2Id> wiresInCables)
        {
            foreach (var wireId in wiresIds)
            {
                if (wiresInCables.Any(id => id == wireId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every call makes new adapters with new Guids, so ids from two calls never match. All
        /// documents share one list, so adapters from different files are mixed together before the
        /// sort.
        /// </summary>
        public IReadOnlyList<FlattenedComponentAdapter> Collect()
        {
            var list = new List<FlattenedComponentAdapter>();
            foreach (var document in FlattenedDocumentAdapter.Documents)
            {
                CollectComponents(document, list);
                CollectWiresAndCables(document, list);
                CollectSplices(document, list);
                CollectLabels(document, list);
                CollectConnectionPoints(document, list);
                CollectLayoutCoverings(document, list);
                CollectShields(document, list);
                CollectTwists(document, list);
                CollectNoConnects(document, list);
            }

            // Sort without a comparer uses the adapter type's own comparison and fails if it has
            // none. List.Sort is not stable, so adapters that compare equal may lose the order
            // they were added in.
            list.Sort();

            return list;
        }

        /// <summary>
        /// No-connects are read from the document's non-canvas objects, not its placeable objects,
        /// and carry no pins.
        /// </summary>
        private void CollectNoConnects(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            foreach (var noConnect in document.GetCoreNonCanvasObjectsByType<Aliases.HarnessNoConnectData>())
            {
                componentAdapters.Add(new FlattenedComponentAdapter(
                    id: System.Guid.NewGuid(),
                    bridge: new HarnessComponentBridgeToNoConnect(noConnect, document),
                    pinAdapters: AdapterUtils.EmptyPinAdapters,
                    flattenedDocumentAdapter: FlattenedDocumentAdapter)
                );
            }
        }

        /// <summary>
        /// Each placed layout covering becomes one pinless adapter whose bridge also gets the
        /// project and its options.
        /// </summary>
        private void CollectLayoutCoverings(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            foreach (var layoutCovering in document.GetPlaceableObjectsByType<Aliases.HarnessLayoutCovering>())
            {
                componentAdapters.Add(new FlattenedComponentAdapter(
                    id: System.Guid.NewGuid(),
                    bridge: new HarnessComponentBridgeToLayoutCovering(layoutCovering, document, FlattenedDocumentAdapter.ProjectAdapter.Project, FlattenedDocumentAdapter.ProjectAdapter.ProjectOptions),
                    pinAdapters: AdapterUtils.EmptyPinAdapters,
                    flattenedDocumentAdapter: FlattenedDocumentAdapter)
                );
            }
        }

        /// <summary>
        /// No adapter is made for the connection point itself; only its associated parts that
        /// resolve to components are added.
        /// </summary>
        private void CollectConnectionPoints(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            foreach (var connectionPoint in document.GetPlaceableObjectsByType<Aliases.HarnessConnectionPoint>())
            {
                CreateAssociatedComponents(document, componentAdapters, connectionPoint.AssociatedParts);
            }
        }

        /// <summary>
        /// Each placed layout label becomes one pinless adapter, bridged with the document, project
        /// and project options.
        /// </summary>
        private void CollectLabels(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            foreach (var harnessLayoutLabel in document.GetPlaceableObjectsByType<Aliases.HarnessLayoutLabel>())
            {
                componentAdapters.Add(new FlattenedComponentAdapter(
                    id: System.Guid.NewGuid(),
                    bridge: new HarnessComponentBridgeToLabel(harnessLayoutLabel, document, FlattenedDocumentAdapter.ProjectAdapter.Project, FlattenedDocumentAdapter.ProjectAdapter.ProjectOptions),
                    pinAdapters: AdapterUtils.EmptyPinAdapters,
                    flattenedDocumentAdapter: FlattenedDocumentAdapter)
                );
            }
        }

        /// <summary>
        /// Splices come from the non-canvas objects. Each splice's adapter is added first, then the
        /// adapters for its associated parts.
        /// </summary>
        private void CollectSplices(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            foreach (var harnessSpliceData in document.GetCoreNonCanvasObjectsByType<Aliases.HarnessSpliceData>())
            {
                componentAdapters.Add(new FlattenedComponentAdapter(
                    id: System.Guid.NewGuid(),
                    bridge: new HarnessComponentBridgeToSplice(harnessSpliceData, document),
                    pinAdapters: AdapterUtils.EmptyPinAdapters,
                    flattenedDocumentAdapter: FlattenedDocumentAdapter)
                );

                CreateAssociatedComponents(document, componentAdapters, harnessSpliceData.AssociatedParts);
            }
        }

        /// <summary>
        /// A document gets shield adapters only if both the grouped-shields table and the bundle
        /// content table have an entry for its file path. If either is missing, nothing is added
        /// for shields.
        /// </summary>
        private void CollectShields(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            if (!FlattenedDocumentAdapter.DocFilePathToGroupedHarnessShields.TryGetValue(document.FilePath, out var harnessShieldGroups))
            {
                return;
            }

            if (!FlattenedDocumentAdapter.DocFilePathToBundlesSubLinesContent.TryGetValue(document.FilePath, out var bundleSubLinesContent))
            {
                return;
            }

            // Ids of wire contents flagged as in a cable, built once per document and checked
            // against every group.
            var wiresIdsInCables = bundleSubLinesContent
                .Where(c => c is HarnessBundleSubWireContent { IsInCable: true })
                .Select(c => c.Id)
                .ToList();

            foreach (var harnessShieldGroup in harnessShieldGroups.Values)
            {
                // Flattens the connected wire ids of every shield in the group. For example, if
                // the group's shields hold wires A and B and B is listed as in a cable, the result
                // is true.
                var atLeastOneWireInCable = IsAnyWireInCable(harnessShieldGroup.SelectMany(x => x.ConnectedWiresIds), wiresIdsInCables);

                // A group is skipped when any of its wires lies in a cable. An empty group also
                // gives false from the cable check, so the Count test is what keeps empty groups
                // out.
                if (!atLeastOneWireInCable && harnessShieldGroup.Count != 0)
                {
                    componentAdapters.Add(new FlattenedComponentAdapter(
                        id: System.Guid.NewGuid(),
                        bridge: new HarnessComponentBridgeToShield(harnessShieldGroup, document),
                        pinAdapters: AdapterUtils.EmptyPinAdapters,
                        flattenedDocumentAdapter: FlattenedDocumentAdapter)
                    );
                }
            }
        }

        /// <summary>
        /// Same rules as for shields: both per-file tables must hold the path, and a twist group is
        /// added only if it is non-empty and none of its wires is in a cable.
        /// </summary>
        private void CollectTwists(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            if (!FlattenedDocumentAdapter.DocFilePathToGroupedHarnessTwists.TryGetValue(document.FilePath, out var harnessTwistGroups))
            {
                return;
            }

            if (!FlattenedDocumentAdapter.DocFilePathToBundlesSubLinesContent.TryGetValue(document.FilePath, out var bundleSubLinesContent))
            {
                return;
            }

            var wiresIdsInCables = bundleSubLinesContent
                .Where(c => c is HarnessBundleSubWireContent { IsInCable: true })
                .Select(c => c.Id)
                .ToList();

            foreach (var harnessTwistGroup in harnessTwistGroups.Values)
            {
                var atLeastOneWireInCable = IsAnyWireInCable(harnessTwistGroup.SelectMany(x => x.ConnectedWiresIds), wiresIdsInCables);

                if (!atLeastOneWireInCable && harnessTwistGroup.Count != 0)
                {
                    componentAdapters.Add(new FlattenedComponentAdapter(
                        id: System.Guid.NewGuid(),
                        bridge: new HarnessComponentBridgeToTwist(harnessTwistGroup, document),
                        pinAdapters: AdapterUtils.EmptyPinAdapters,
                        flattenedDocumentAdapter: FlattenedDocumentAdapter)
                    );
                }
            }
        }

        /// <summary>
        /// Only wire and cable contents are handled; any other bundle content type is passed over.
        /// Nothing is added if the file path has no bundle content entry.
        /// </summary>
        private void CollectWiresAndCables(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            if (!FlattenedDocumentAdapter.DocFilePathToBundlesSubLinesContent.TryGetValue(document.FilePath, out var bundleSubLinesContents))
            {
                return;
            }

            foreach (var bundleSubLinesContent in bundleSubLinesContents)
            {
                if (bundleSubLinesContent is HarnessBundleSubWireContent bundleSubWireContent)
                {
                    // Wires marked as in a cable get no adapter of their own here.
                    if (!bundleSubWireContent.IsInCable)
                    {
                        var wireBridge = new HarnessComponentBridgeToWire(bundleSubWireContent, document);
                        componentAdapters.Add(new FlattenedComponentAdapter(
                            id: System.Guid.NewGuid(),
                            bridge: wireBridge,
                            pinAdapters: AdapterUtils.EmptyPinAdapters,
                            flattenedDocumentAdapter: FlattenedDocumentAdapter)
                        );
                    }
                }
                else if(bundleSubLinesContent is HarnessBundleSubCableContent bundleSubCableContent)
                {
                    var cableBridge = new HarnessComponentBridgeToCable(bundleSubCableContent, document);
                    // Cables use the cable adapter subtype but go into the same list as every
                    // other adapter.
                    componentAdapters.Add(new FlattenedComponentCableAdapter(
                        id: System.Guid.NewGuid(),
                        bridge: cableBridge,
                        pinAdapters: AdapterUtils.EmptyPinAdapters,
                        flattenedDocumentAdapter: FlattenedDocumentAdapter)
                    );
                }
            }
        }

        /// <summary>
        /// Only placed objects that are HarnessComponentBase give full component adapters with real
        /// pins. Associated parts added elsewhere get empty pin lists.
        /// </summary>
        private void CollectComponents(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters)
        {
            foreach (var component in document.GetPlaceableObjectsByType<HarnessComponentBase>())
            {
                // Created empty and filled after the component adapter exists, because each
                // PinAdapter needs that adapter as its parent.
                var pinAdapters = new List<PinAdapter>();
                var componentAdapter = new FlattenedComponentAdapter(
                    id: System.Guid.NewGuid(),
                    bridge: new HarnessComponentBridgeToComponent(component, document,
                        FlattenedDocumentAdapter.ProjectAdapter.Project,
                        FlattenedDocumentAdapter.ProjectAdapter.ProjectOptions),
                    pinAdapters: pinAdapters,
                    flattenedDocumentAdapter: FlattenedDocumentAdapter
                );

                foreach (var pin in component.GetSubObjects())
                {
                    var pinAdapter = new PinAdapter(
                        id: System.Guid.NewGuid(),
                        subObject: pin,
                        parentComponentAdapter: componentAdapter,
                        projectAdapter: FlattenedDocumentAdapter.ProjectAdapter
                    );
                    // Passes the method itself rather than an index value. The lookup runs only
                    // when the pin asks for its nets.
                    pinAdapter.SetNetsIndicesProvider(NetIndexCollector.GetIndexFor);
                    pinAdapters.Add(pinAdapter);

                    // Cavity parts are added to the list before their parent component, which is
                    // added only after all its pins are handled.
                    foreach (var associatedParts in pin.HarnessCavities.Values)
                    {
                        CreateAssociatedComponents(document, componentAdapters, associatedParts);
                    }
                }

                componentAdapters.Add(componentAdapter);

                // The component's own associated parts follow the component in the list.
                CreateAssociatedComponents(document, componentAdapters, component.HarnessAssociatedParts);
            }
        }

        /// <summary>
        /// Only parts whose GetComponent result is a HarnessComponentBase are added; any other
        /// result, null included, is skipped. The added components are not searched for further
        /// associated parts or pins.
        /// </summary>
        private void CreateAssociatedComponents(HarnessDocument document, List<FlattenedComponentAdapter> componentAdapters, IReadOnlyList<IHarnessAssociatedPart> associatedParts)
        {
            foreach (var associatedPart in associatedParts)
            {
                if (associatedPart.GetComponent() is HarnessComponentBase component)
                {
                    componentAdapters.Add(new FlattenedComponentAdapter(
                        id: System.Guid.NewGuid(),
                        bridge: new HarnessComponentBridgeToComponent(component, document, FlattenedDocumentAdapter.ProjectAdapter.Project, FlattenedDocumentAdapter.ProjectAdapter.ProjectOptions),
                        pinAdapters: AdapterUtils.EmptyPinAdapters,
                        flattenedDocumentAdapter: FlattenedDocumentAdapter)
                    );
                }
            }
        }
    }
}
