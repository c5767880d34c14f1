/*
 * Builds debug views of harness objects: a tree of labelled nodes listing an object's related
 * items, and a flat list of name/value detail rows. Each public method switches on the runtime
 * type and hands off to a private overload for that type. Unmatched types, and null, give an empty
 * sequence. Each tree overload creates group nodes that carry no object, fills them with child
 * nodes labelled by GetObjectName, and returns the groups in a fixed order. Items held as objects
 * are attached so a viewer can expand them through the dispatcher again, while items held only as
 * ids become text-only leaves.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Design;
using WiringComponent = Melnotro.Har.WiringDiagram.Design.HarnessComponent;
using LayoutComponent = Melnotro.Har.LayoutDrawing.Design.HarnessLayoutComponent;
using WiringPin = Melnotro.Har.WiringDiagram.Design.HarnessPin;
using LayoutPin = Melnotro.Har.LayoutDrawing.Design.HarnessLayoutPin;
using WiringWire = Melnotro.Har.WiringDiagram.Design.HarnessWire;
using LayoutWireData = Melnotro.Har.LayoutDrawing.Design.HarnessWireData;
using LayoutBundle = Melnotro.Har.LayoutDrawing.Design.HarnessBundle;
using WiringHarnessJunction = Melnotro.Har.WiringDiagram.Design.HarnessWireEndJunction;
using LayoutHarnessJunction = Melnotro.Har.LayoutDrawing.Design.HarnessBundleEndJunction;
using WiringInlineSplice = Melnotro.Har.WiringDiagram.Design.HarnessInlineSplice;
using WiringSplice = Melnotro.Har.WiringDiagram.Design.HarnessSplice;
using LayoutSplice = Melnotro.Har.LayoutDrawing.Design.HarnessSpliceData;
using ConnectionPointOnWiringDiagram = Melnotro.Har.LayoutDrawing.Design.HarnessConnectionPoint;
using ConnectionPointConnector = Melnotro.Har.LayoutDrawing.Design.HarnessConnectionPointConnector;
using WiringShieldWithConnection = Melnotro.Har.WiringDiagram.Design.HarnessShieldWithConnection;
using WiringShield = Melnotro.Har.WiringDiagram.Design.HarnessShield;
using LayoutShield = Melnotro.Har.LayoutDrawing.Design.HarnessShieldData;
using WiringTwist = Melnotro.Har.WiringDiagram.Design.HarnessTwist;
using LayoutTwist = Melnotro.Har.LayoutDrawing.Design.HarnessTwistData;
using NoConnectOnWiringDiagram = Melnotro.Har.WiringDiagram.Design.HarnessNoConnect;
using NoConnectOnLayout = Melnotro.Har.LayoutDrawing.Design.HarnessNoConnectData;
using WiringCable = Melnotro.Har.WiringDiagram.Design.HarnessCable;
using LayoutCable = Melnotro.Har.LayoutDrawing.Design.HarnessCableData;
using WiringLabel = Melnotro.Har.WiringDiagram.Design.HarnessWireLabel;
using LayoutLabel = Melnotro.Har.LayoutDrawing.Design.HarnessLayoutLabel;
using LayoutCovering = Melnotro.Har.LayoutDrawing.Design.HarnessLayoutCovering;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Core.Harness.Debug;
using Melnotro.Sch.Interfaces.Debug;
using WiringAssociatedPart = Melnotro.Har.WiringDiagram.Design.HarnessAssociatedPart;
using WiringWireBreak = Melnotro.Har.WiringDiagram.Design.HarnessWireBreak;
using LayoutAssociatedPart = Melnotro.Har.LayoutDrawing.Design.HarnessLayoutAssociatedPart;

namespace Melnotro.Har.Core.Debug;

/// <summary>
/// Has no fields, so one instance can serve any number of calls; every tree and detail list is
/// built fresh on each call and nothing is cached between calls.
/// </summary>
public class HarnessObjectInfoProvider : IHarnessObjectInfoProvider
{
    /// <summary>
    /// Entry point for the tree view. The inline splice overload passes its object to the splice
    /// overload, and the shield-with-connection overload passes its object to the shield overload.
    /// Keep each of those cases above its more general case so the specific overload is reached and
    /// its extra node is not lost.
    /// </summary>
    public IEnumerable<IHarnessObjectInfo> GetObjectInfo(IHarnessObject harnessObject)
    {
        // Type patterns never match null, so a null argument skips every case and falls through to
        // the empty result below.
        switch (harnessObject)
        {
            case HarnessProject harnessProject:
                return GetObjectInfo(harnessProject);

            case HarnessDocument harnessDocument:
                return GetObjectInfo(harnessDocument);

            case WiringComponent wiringComponent:
                return GetObjectInfo(wiringComponent);

            case LayoutComponent layoutComponent:
                return GetObjectInfo(layoutComponent);

            case WiringPin wiringPin:
                return GetObjectInfo(wiringPin);

            case LayoutPin layoutPin:
                return GetObjectInfo(layoutPin);

            case WiringWire harnessWire:
                return GetObjectInfo(harnessWire);

            case LayoutWireData harnessWireData:
                return GetObjectInfo(harnessWireData);

            case LayoutBundle harnessBundle:
                return GetObjectInfo(harnessBundle);

            case WiringHarnessJunction harnessWireEndJunction:
                return GetObjectInfo(harnessWireEndJunction);

            case LayoutHarnessJunction harnessBundleEndJunction:
                return GetObjectInfo(harnessBundleEndJunction);

            // Checked before the plain splice case, because the overload it selects also builds
            // the splice nodes through a cast.
            case WiringInlineSplice harnessInlineSplice:
                return GetObjectInfo(harnessInlineSplice);

            case WiringSplice harnessSplice:
                return GetObjectInfo(harnessSplice);

            case LayoutSplice harnessSpliceData:
                return GetObjectInfo(harnessSpliceData);

            case ConnectionPointOnWiringDiagram harnessConnectionPoint:
                return GetObjectInfo(harnessConnectionPoint);

            case ConnectionPointConnector harnessConnectionPointConnector:
                return GetObjectInfo(harnessConnectionPointConnector);

            // Checked before the plain shield case for the same reason as the inline splice case
            // above.
            case WiringShieldWithConnection harnessShieldWithConnection:
                return GetObjectInfo(harnessShieldWithConnection);

            case WiringShield harnessShield:
                return GetObjectInfo(harnessShield);

            case LayoutShield harnessShieldData:
                return GetObjectInfo(harnessShieldData);

            case WiringTwist harnessTwist:
                return GetObjectInfo(harnessTwist);

            case LayoutTwist harnessTwistData:
                return GetObjectInfo(harnessTwistData);

            case NoConnectOnWiringDiagram harnessNoConnect:
                return GetObjectInfo(harnessNoConnect);

            case NoConnectOnLayout harnessNoConnectData:
                return GetObjectInfo(harnessNoConnectData);

            case WiringCable harnessCable:
                return GetObjectInfo(harnessCable);

            case LayoutCable harnessCableData:
                return GetObjectInfo(harnessCableData);

            case LayoutCovering harnessLayoutCovering:
                return GetObjectInfo(harnessLayoutCovering);
        }

        // An empty sequence of the concrete node type is accepted as
        // IEnumerable<IHarnessObjectInfo> through IEnumerable covariance. Callers get an empty
        // tree, not an error, for unsupported types such as labels.
        return Enumerable.Empty<HarnessObjectInfo>();
    }

    /// <summary>
    /// Entry point for the flat detail list. It covers a different set of types than the tree view:
    /// a project, a document, a wiring component or a wiring shield gets no rows here. The selected
    /// overloads are iterators, so nothing is read from the object until the caller enumerates the
    /// returned sequence.
    /// </summary>
    public IEnumerable<(string Name, string Value)> GetObjectDetails(IHarnessObject harnessObject)
    {
        switch (harnessObject)
        {
            case LayoutComponent layoutComponent:
                return GetObjectDetails(layoutComponent);

            case LayoutPin layoutPin:
                return GetObjectDetails(layoutPin);

            case WiringWire harnessWire:
                return GetObjectDetails(harnessWire);

            case LayoutWireData harnessWireData:
                return GetObjectDetails(harnessWireData);

            case LayoutBundle harnessBundle:
                return GetObjectDetails(harnessBundle);

            case WiringHarnessJunction harnessWireEndJunction:
                return GetObjectDetails(harnessWireEndJunction);

            case LayoutHarnessJunction harnessBundleEndJunction:
                return GetObjectDetails(harnessBundleEndJunction);

            case WiringInlineSplice harnessInlineSplice:
                return GetObjectDetails(harnessInlineSplice);

            case LayoutSplice harnessSpliceData:
                return GetObjectDetails(harnessSpliceData);

            case LayoutShield harnessShieldData:
                return GetObjectDetails(harnessShieldData);

            case LayoutTwist harnessTwistData:
                return GetObjectDetails(harnessTwistData);

            case NoConnectOnLayout harnessNoConnectData:
                return GetObjectDetails(harnessNoConnectData);

            case LayoutCable harnessCableData:
                return GetObjectDetails(harnessCableData);

            // Layout associated parts get detail rows here, although the tree view has no case for
            // them and returns an empty tree.
            case LayoutAssociatedPart layoutAssociatedPart:
                return GetObjectDetails(layoutAssociatedPart);

            case ConnectionPointOnWiringDiagram harnessConnectionPoint:
                return GetObjectDetails(harnessConnectionPoint);
        }

        // Unmatched types and null give no rows.
        return Enumerable.Empty<(string Name, string Value)>();
    }

    /// <summary>
    /// Lists one node per document, labelled with the file name only. Path.GetFileName drops the
    /// directory, so dir/sub/Main shows as Main, and two documents with the same file name in
    /// different folders get identical labels. Each node carries the document itself, so expanding
    /// it reaches the document overload. Node order follows the enumeration order of
    /// Documents.Values.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(HarnessProject harnessProject)
    {
        var objectInfos = new List<HarnessObjectInfo>();

        foreach (var document in harnessProject.Documents.Values)
            objectInfos.Add(new(Path.GetFileName(document.FilePath), document));

        return objectInfos;
    }

    /// <summary>
    /// Sorts the document's objects into three fixed top-level categories, and under each one
    /// groups objects by the simple name of their runtime type. Each object becomes a leaf under
    /// its group.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(HarnessDocument harnessDocument)
    {
        // Maps a type name to its group node for the category currently being filled. It is shared
        // with the local function through the closure and must be emptied between categories.
        var objectsSubNodes = new Dictionary<string, HarnessObjectInfo>();

        // Looks up or creates the group for obj's type, then adds obj as a leaf labelled by
        // GetObjectName. A group is attached to node only when it is first created, so each type
        // appears once per category, in the order the types are first met.
        void AddObjectToSubNode(HarnessObjectInfo node, CoreObject obj)
        {
            // Type.Name omits the namespace, so two types with the same simple name from different
            // namespaces fall into one group.
            string objTypeName = obj.GetType().Name;

            if (!objectsSubNodes.TryGetValue(objTypeName, out var subNode))
            {
                // The assignment inside the call keeps the new group in subNode, so the next line
                // attaches it and the leaf add after the if uses it.
                objectsSubNodes.Add(objTypeName, subNode = new(objTypeName, null));

                node.AddSubNode(subNode);
            }

            subNode.AddSubNode(new(GetObjectName(obj), obj));
        }

        // Example: canvas objects of runtime types A, B, A give this node two groups, A with two
        // leaves and B with one, in that order.
        var coreCanvasObjectsNode = new HarnessObjectInfo("CoreCanvasObjects", null);
        harnessDocument.GetCoreCanvasObjects().ForEach(o => AddObjectToSubNode(coreCanvasObjectsNode, o));
        // Clearing is needed. Otherwise a type already met among canvas objects would reuse the
        // group attached under CoreCanvasObjects, and that type's placeable objects would be added
        // there instead of under PlaceableObjects.
        objectsSubNodes.Clear();

        var placeableObjectsNode = new HarnessObjectInfo("PlaceableObjects", null);
        harnessDocument.GetPlaceableObjects().ForEach(o => AddObjectToSubNode(placeableObjectsNode, o));
        objectsSubNodes.Clear();

        var coreNonCanvasObjectsNode = new HarnessObjectInfo("CoreNonCanvasObjects", null);
        harnessDocument.GetCoreNonCanvasObjects().ForEach(o => AddObjectToSubNode(coreNonCanvasObjectsNode, o));
        objectsSubNodes.Clear();

        // All three categories are returned even when one holds no objects; such a node simply has
        // no groups.
        return new List<HarnessObjectInfo>
        {
            coreCanvasObjectsNode,
            placeableObjectsNode,
            coreNonCanvasObjectsNode,
        };
    }

    /// <summary>
    /// Builds three groups, each with the item count in its label; a component with 4 pins shows
    /// "Pins (4)" with 4 children. Every child carries the actual pin, parameter or associated
    /// part, so it can be expanded through the dispatcher.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringComponent wiringComponent)
    {
        var pinsInfo = new HarnessObjectInfo($"Pins ({wiringComponent.Pins.Count})", null);

        foreach (var pin in wiringComponent.Pins)
        {
            pinsInfo.AddSubNode(new(GetObjectName(pin), pin));
        }

        var parametersInfo = new HarnessObjectInfo($"Parameters ({wiringComponent.Parameters.Count})", null);

        foreach (var parameter in wiringComponent.Parameters)
        {
            parametersInfo.AddSubNode(new(GetObjectName(parameter), parameter));
        }

        var associatedPartsInfo = new HarnessObjectInfo($"Associated Parts ({wiringComponent.AssociatedParts.Count})",
            null);

        foreach (var associatedPart in wiringComponent.AssociatedParts)
        {
            associatedPartsInfo.AddSubNode(new(GetObjectName(associatedPart), associatedPart));
        }

        return new List<HarnessObjectInfo>
        {
            pinsInfo,
            parametersInfo,
            associatedPartsInfo,
        };
    }

    /// <summary>
    /// Same three groups as the wiring component view, read from the layout component's own
    /// collections.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutComponent layoutComponent)
    {
        var pinsInfo = new HarnessObjectInfo($"Pins ({layoutComponent.Pins.Count})", null);

        foreach (var pin in layoutComponent.Pins)
        {
            pinsInfo.AddSubNode(new(GetObjectName(pin), pin));
        }

        var parametersInfo = new HarnessObjectInfo($"Parameters ({layoutComponent.Parameters.Count})", null);

        foreach (var parameter in layoutComponent.Parameters)
        {
            parametersInfo.AddSubNode(new(GetObjectName(parameter), parameter));
        }

        var associatedPartsInfo =
            new HarnessObjectInfo($"Associated Parts ({layoutComponent.AssociatedParts.Count})", null);

        foreach (var associatedPart in layoutComponent.AssociatedParts)
        {
            associatedPartsInfo.AddSubNode(new(GetObjectName(associatedPart), associatedPart));
        }

        return new List<HarnessObjectInfo>
        {
            pinsInfo,
            parametersInfo,
            associatedPartsInfo,
        };
    }

    /// <summary>
    /// Connected wires are shown as id text with no object attached, so they cannot be expanded.
    /// Unlike the count-labelled groups, this label has no count.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringPin wiringPin)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in wiringPin.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        var cavitiesInfo = new HarnessObjectInfo("Cavities", null);

        // Cavity keys are sorted with the default comparer for their type, so the output order
        // does not depend on the dictionary's internal order.
        foreach (var cavityType in wiringPin.Cavities.Keys.OrderBy(itemType => itemType))
        {
            // OfType keeps only wiring associated parts and skips any other entry or null in the
            // list, so a cavity can contribute fewer leaves than it holds. Each leaf label is the
            // cavity key, a space, and the part's name.
            foreach (var item in wiringPin.Cavities[cavityType].OfType<WiringAssociatedPart>())
            {
                cavitiesInfo.AddSubNode(new($"{cavityType} {GetObjectName(item)}", item));
            }
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
            cavitiesInfo,
        };
    }

    /// <summary>
    /// Mirrors the wiring pin view; here only layout associated parts are kept from each cavity
    /// list.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutPin layoutPin)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in layoutPin.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        var cavitiesInfo = new HarnessObjectInfo("Cavities", null);

        foreach (var cavityType in layoutPin.Cavities.Keys.OrderBy(itemType => itemType))
        {
            foreach (var item in layoutPin.Cavities[cavityType].OfType<LayoutAssociatedPart>())
            {
                cavitiesInfo.AddSubNode(new($"{cavityType} {GetObjectName(item)}", item));
            }
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
            cavitiesInfo,
        };
    }

    /// <summary>
    /// Gives a wiring wire eight top-level nodes in a fixed order: its two end junctions, five
    /// groups of connected ids, and its parameters.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringWire harnessWire)
    {
        // End junction nodes carry the junction object, so they can be expanded into the junction
        // view. If a junction is null, GetObjectName matches no case and the label reads
        // "EndJunction1 Unknown object".
        var endJunction1Info = new HarnessObjectInfo($"EndJunction1 {GetObjectName(harnessWire.EndJunction1)}",
            harnessWire.EndJunction1);

        var endJunction2Info = new HarnessObjectInfo($"EndJunction2 {GetObjectName(harnessWire.EndJunction2)}",
            harnessWire.EndJunction2);


        // The connected-id groups hold id text only, and each label's count equals its number of
        // leaves; two inline splice ids give "Connected Inline Splices (2)" with two children.
        var connectedInlineSplicesInfo =
            new HarnessObjectInfo($"Connected Inline Splices ({harnessWire.ConnectedInlineSplicesIds.Count})", null);

        foreach (var spliceId in harnessWire.ConnectedInlineSplicesIds)
        {
            connectedInlineSplicesInfo.AddSubNode(new(spliceId.ToString(), null));
        }

        var connectedWireLabelsInfo =
            new HarnessObjectInfo($"Connected Wire Labels ({harnessWire.ConnectedWireLabelsIds.Count})", null);

        foreach (var wireLabelId in harnessWire.ConnectedWireLabelsIds)
        {
            connectedWireLabelsInfo.AddSubNode(new(wireLabelId.ToString(), null));
        }

        var connectedShieldsInfo =
            new HarnessObjectInfo($"Connected Shields ({harnessWire.ConnectedShieldsIds.Count})", null);

        foreach (var shieldId in harnessWire.ConnectedShieldsIds)
        {
            connectedShieldsInfo.AddSubNode(new(shieldId.ToString(), null));
        }

        var connectedTwistsInfo =
            new HarnessObjectInfo($"Connected Twists ({harnessWire.ConnectedTwistsIds.Count})", null);

        foreach (var twistId in harnessWire.ConnectedTwistsIds)
        {
            connectedTwistsInfo.AddSubNode(new(twistId.ToString(), null));
        }

        var connectedCablesInfo =
            new HarnessObjectInfo($"Connected Cables ({harnessWire.ConnectedCablesIds.Count})", null);

        foreach (var cableId in harnessWire.ConnectedCablesIds)
        {
            connectedCablesInfo.AddSubNode(new(cableId.ToString(), null));
        }

        // Parameters are attached as objects; GetObjectName formats each one as quoted name, value
        // and description.
        var parametersInfo = new HarnessObjectInfo($"Parameters ({harnessWire.Parameters.Count})", null);

        foreach (var parameter in harnessWire.Parameters)
        {
            parametersInfo.AddSubNode(new(GetObjectName(parameter), parameter));
        }

        return new List<HarnessObjectInfo>
        {
            endJunction1Info,
            endJunction2Info,
            connectedInlineSplicesInfo,
            connectedWireLabelsInfo,
            connectedShieldsInfo,
            connectedTwistsInfo,
            connectedCablesInfo,
            parametersInfo,
        };
    }

    /// <summary>
    /// Layout wire data has no end junction, inline splice or wire label groups here. Its end-point
    /// ids appear in the detail list instead.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutWireData harnessWireData)
    {
        var connectedShieldsInfo =
            new HarnessObjectInfo($"Connected Shields ({harnessWireData.ConnectedShieldsIds.Count})", null);

        foreach (var shieldId in harnessWireData.ConnectedShieldsIds)
        {
            connectedShieldsInfo.AddSubNode(new(shieldId.ToString(), null));
        }

        var connectedTwistsInfo =
            new HarnessObjectInfo($"Connected Twists ({harnessWireData.ConnectedTwistsIds.Count})", null);

        foreach (var twistId in harnessWireData.ConnectedTwistsIds)
        {
            connectedTwistsInfo.AddSubNode(new(twistId.ToString(), null));
        }

        var connectedCablesInfo =
            new HarnessObjectInfo($"Connected Cables ({harnessWireData.ConnectedCablesIds.Count})", null);

        foreach (var cableId in harnessWireData.ConnectedCablesIds)
        {
            connectedCablesInfo.AddSubNode(new(cableId.ToString(), null));
        }

        var parametersInfo = new HarnessObjectInfo($"Parameters ({harnessWireData.Parameters.Count})", null);

        foreach (var parameter in harnessWireData.Parameters)
        {
            parametersInfo.AddSubNode(new(GetObjectName(parameter), parameter));
        }

        return new List<HarnessObjectInfo>
        {
            connectedShieldsInfo,
            connectedTwistsInfo,
            connectedCablesInfo,
            parametersInfo,
        };
    }

    /// <summary>
    /// A bundle shows its two end junctions as expandable nodes, followed by its parameters. The
    /// bundle's length appears only in the detail list.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutBundle harnessBundle)
    {
        var endJunction1Info = new HarnessObjectInfo($"EndJunction1 {GetObjectName(harnessBundle.EndJunction1)}",
            harnessBundle.EndJunction1);

        var endJunction2Info = new HarnessObjectInfo($"EndJunction2 {GetObjectName(harnessBundle.EndJunction2)}",
            harnessBundle.EndJunction2);

        var parametersInfo = new HarnessObjectInfo($"Parameters ({harnessBundle.Parameters.Count})", null);

        foreach (var parameter in harnessBundle.Parameters)
        {
            parametersInfo.AddSubNode(new(GetObjectName(parameter), parameter));
        }

        return new List<HarnessObjectInfo>
        {
            endJunction1Info,
            endJunction2Info,
            parametersInfo,
        };
    }

    /// <summary>
    /// Reads the ConnectedPinsIdsUnprocessed, ConnectedSplicesIdsUnprocessed and
    /// ConnectedShieldsWithConnectionIdsUnprocessed collections and shows each id as a text leaf.
    /// The labels carry no counts.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringHarnessJunction harnessWireEndJunction)
    {
        var connectedPinsInfo = new HarnessObjectInfo("Connected Pins", null);

        foreach (var pinId in harnessWireEndJunction.ConnectedPinsIdsUnprocessed)
        {
            connectedPinsInfo.AddSubNode(new(pinId.ToString(), null));
        }

        var connectedSplicesInfo = new HarnessObjectInfo("Connected Splices", null);

        foreach (var spliceId in harnessWireEndJunction.ConnectedSplicesIdsUnprocessed)
        {
            connectedSplicesInfo.AddSubNode(new(spliceId.ToString(), null));
        }

        var connectedShieldsWithConnectionInfo = new HarnessObjectInfo("Connected Shields With Connection", null);

        foreach (var shieldWithConnectionId in harnessWireEndJunction.ConnectedShieldsWithConnectionIdsUnprocessed)
        {
            connectedShieldsWithConnectionInfo.AddSubNode(new(shieldWithConnectionId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedPinsInfo,
            connectedSplicesInfo,
            connectedShieldsWithConnectionInfo,
        };
    }

    /// <summary>
    /// Returns a single group with the ids from ConnectedConnectionPointsIdsUnprocessed. The single
    /// ConnectedConnectionPointId value is reported by the detail overload instead.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutHarnessJunction harnessBundleEndJunction)
    {
        var connectedConnectionPointsInfo =
            new HarnessObjectInfo("Connected Connection Points", null);

        foreach (var connectionPointId in harnessBundleEndJunction.ConnectedConnectionPointsIdsUnprocessed)
        {
            connectedConnectionPointsInfo.AddSubNode(new(connectionPointId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedConnectionPointsInfo,
        };
    }

    /// <summary>
    /// Builds the inline-wire group first, then joins it to the splice view of the same object.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringInlineSplice harnessInlineSplice)
    {
        var connectedInlineWiresInfo = new HarnessObjectInfo("Connected Inline Wires", null);

        foreach (var wireId in harnessInlineSplice.ConnectedInlineWiresIdsUnprocessed)
        {
            connectedInlineWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        // The cast makes overload resolution pick the splice overload. Without it, this method
        // would be chosen again and would call itself with no end. ToList materialises the
        // combined sequence into a fresh list.
        return GetObjectInfo((WiringSplice) harnessInlineSplice)
            .Concat(connectedInlineWiresInfo)
            .ToList();
    }

    /// <summary>
    /// Connected wires are id text, while associated parts are attached objects with a count in the
    /// label.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringSplice harnessSplice)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessSplice.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        var associatedPartsInfo = new HarnessObjectInfo($"Associated Parts ({harnessSplice.AssociatedParts.Count})",
            null);

        foreach (var associatedPart in harnessSplice.AssociatedParts)
        {
            associatedPartsInfo.AddSubNode(new(GetObjectName(associatedPart), associatedPart));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
            associatedPartsInfo,
        };
    }

    /// <summary>
    /// Layout counterpart of the splice view, with the same two groups in the same order.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutSplice harnessSpliceData)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessSpliceData.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        var associatedPartsInfo =
            new HarnessObjectInfo($"Associated Parts ({harnessSpliceData.AssociatedParts.Count})", null);

        foreach (var associatedPart in harnessSpliceData.AssociatedParts)
        {
            associatedPartsInfo.AddSubNode(new(GetObjectName(associatedPart), associatedPart));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
            associatedPartsInfo,
        };
    }

    /// <summary>
    /// Connected connectors are attached as objects, so each can be expanded into its pin ids
    /// through the connector overload. Bundles are id text only.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(ConnectionPointOnWiringDiagram harnessConnectionPoint)
    {
        var connectedConnectorsInfo = new HarnessObjectInfo("Connected Connectors", null);

        foreach (var connectedConnector in harnessConnectionPoint.ConnectedConnectors)
        {
            connectedConnectorsInfo.AddSubNode(new(GetObjectName(connectedConnector), connectedConnector));
        }

        var connectedBundlesInfo = new HarnessObjectInfo("Connected Bundles", null);

        foreach (var bundleId in harnessConnectionPoint.ConnectedBundlesIds)
        {
            connectedBundlesInfo.AddSubNode(new(bundleId.ToString(), null));
        }

        var associatedPartsInfo =
            new HarnessObjectInfo($"Associated Parts ({harnessConnectionPoint.AssociatedParts.Count})", null);

        foreach (var associatedPart in harnessConnectionPoint.AssociatedParts)
        {
            associatedPartsInfo.AddSubNode(new(GetObjectName(associatedPart), associatedPart));
        }

        return new List<HarnessObjectInfo>
        {
            connectedConnectorsInfo,
            connectedBundlesInfo,
            associatedPartsInfo,
        };
    }

    /// <summary>
    /// A single group of pin ids shown as text; connectors have no other tree content.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(ConnectionPointConnector harnessConnectionPointConnector)
    {
        var connectedPinsInfo = new HarnessObjectInfo("Connected Pins", null);

        foreach (var pinOnDiagramId in harnessConnectionPointConnector.ConnectedPinsIds)
        {
            connectedPinsInfo.AddSubNode(new(pinOnDiagramId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedPinsInfo,
        };
    }

    /// <summary>
    /// Adds the pin-wire id group to the nodes produced for a plain shield.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringShieldWithConnection harnessShieldWithConnection)
    {
        var connectedPinWiresInfo = new HarnessObjectInfo("Connected Pin Wires", null);

        foreach (var pinWireId in harnessShieldWithConnection.ConnectedPinWiresIds)
        {
            connectedPinWiresInfo.AddSubNode(new(pinWireId.ToString(), null));
        }

        // As with inline splices, the cast is what selects the shield overload; without it this
        // method would recurse into itself.
        return GetObjectInfo((WiringShield) harnessShieldWithConnection)
            .Concat(connectedPinWiresInfo)
            .ToList();
    }

    /// <summary>
    /// The shield, twist and no-connect overloads here and below share one shape: a single group of
    /// connected wire ids shown as text leaves, with no count in the label.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringShield harnessShield)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessShield.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
        };
    }

    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutShield harnessShieldData)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessShieldData.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
        };
    }

    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringTwist harnessTwist)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessTwist.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
        };
    }

    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutTwist harnessTwistData)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessTwistData.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
        };
    }

    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(NoConnectOnWiringDiagram harnessNoConnect)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessNoConnect.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
        };
    }

    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(NoConnectOnLayout harnessNoConnectData)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessNoConnectData.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
        };
    }

    /// <summary>
    /// Cables list their wire ids first, then their parameters as expandable objects with a count
    /// in the label.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(WiringCable harnessCable)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessCable.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        var parametersInfo = new HarnessObjectInfo($"Parameters ({harnessCable.Parameters.Count})", null);
        
        foreach (var parameter in harnessCable.Parameters)
        {
            parametersInfo.AddSubNode(new(GetObjectName(parameter), parameter));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
            parametersInfo,
        };
    }

    /// <summary>
    /// Layout counterpart of the cable view, with the same two groups.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutCable harnessCableData)
    {
        var connectedWiresInfo = new HarnessObjectInfo("Connected Wires", null);

        foreach (var wireId in harnessCableData.ConnectedWiresIds)
        {
            connectedWiresInfo.AddSubNode(new(wireId.ToString(), null));
        }

        var parametersInfo = new HarnessObjectInfo($"Parameters ({harnessCableData.Parameters.Count})", null);
        
        foreach (var parameter in harnessCableData.Parameters)
        {
            parametersInfo.AddSubNode(new(GetObjectName(parameter), parameter));
        }

        return new List<HarnessObjectInfo>
        {
            connectedWiresInfo,
            parametersInfo,
        };
    }

    /// <summary>
    /// Each covered item becomes a leaf label as it is, with no object attached, so covered items
    /// cannot be expanded further.
    /// </summary>
    private IEnumerable<IHarnessObjectInfo> GetObjectInfo(LayoutCovering harnessLayoutCovering)
    {
        var coveredItemsInfo = new HarnessObjectInfo("Covered Items", null);

        foreach (var coveredItem in harnessLayoutCovering.CoveredItems)
        {
            coveredItemsInfo.AddSubNode(new(coveredItem, null));
        }

        return new List<HarnessObjectInfo>
        {
            coveredItemsInfo,
        };
    }

    /// <summary>
    /// Builds the display label used throughout the tree. Most cases give an identifying text
    /// followed by the unique id in brackets, so designator J1 gives "J1 [id]". Cases are tried top
    /// to bottom and the first match wins, so a type caught by an earlier base-type case never
    /// reaches a later one. Unmatched types and null return "Unknown object".
    /// </summary>
    private string GetObjectName(IHarnessObject harnessObject)
    {
        switch (harnessObject)
        {
            // The base-type cases apply to any component deriving from HarnessComponentBase and
            // any pin deriving from HarnessPinBase, whichever drawing it belongs to.
            case HarnessComponentBase harnessComponentBase:
                return $"{harnessComponentBase.Designator} [{harnessComponentBase.GetUniqueId()}]";

            case HarnessPinBase harnessPinBase:
                return $"{harnessPinBase.Designator} [{harnessPinBase.GetUniqueId()}]";

            case WiringWire harnessWire:
                return $"{harnessWire.Name} [{harnessWire.GetUniqueId()}]";

            case LayoutWireData harnessWireData:
                return $"{harnessWireData.Name} [{harnessWireData.GetUniqueId()}]";

            case LayoutBundle harnessBundle:
                return $"{harnessBundle.Designator} [{harnessBundle.GetUniqueId()}]";

            // Junctions are identified by their location rather than a designator.
            case HarnessJunction harnessJunction:
                return $"{harnessJunction.Location} [{harnessJunction.GetUniqueId()}]";
            
            case WiringInlineSplice harnessInlineSplice:
                // Inline splices join the splice location and inline location with a hyphen. This
                // case precedes the plain splice case, which would otherwise give an inline splice
                // the shorter label.
                return $"{harnessInlineSplice.Location}-{harnessInlineSplice.InlineLocation} [{harnessInlineSplice.GetUniqueId()}]";

            case WiringSplice harnessSplice:
                return $"{harnessSplice.Location} [{harnessSplice.GetUniqueId()}]";

            case LayoutSplice harnessSpliceData:
                return $"{harnessSpliceData.Designator} [{harnessSpliceData.GetUniqueId()}]";

            case ConnectionPointOnWiringDiagram harnessConnectionPoint:
                return $"{harnessConnectionPoint.Designator} [{harnessConnectionPoint.GetUniqueId()}]";

            case ConnectionPointConnector harnessConnectionPointConnector:
                // Only the id is shown here, without the bracketed unique id used elsewhere.
                return $"{harnessConnectionPointConnector.Id}";

            case WiringLabel harnessLabel:
                return $"{harnessLabel.Text} [{harnessLabel.GetUniqueId()}]";

            case LayoutLabel harnessLayoutLabel:
                // Layout labels add their designator in parentheses after the text, so two labels
                // with the same text can still be told apart.
                return $"{harnessLayoutLabel.Text} (designator: {harnessLayoutLabel.Designator}) [{harnessLayoutLabel.GetUniqueId()}]";

            case WiringShieldWithConnection harnessShieldWithConnection:
                // The format is the designator, then location and corner joined by x, then the pin
                // location after a hyphen. This case must stay above the plain shield case, or the
                // pin location would be dropped.
                return
                    $"{harnessShieldWithConnection.Designator} {harnessShieldWithConnection.Location}x{harnessShieldWithConnection.Corner}-{harnessShieldWithConnection.PinLocation} [{harnessShieldWithConnection.GetUniqueId()}]";

            case WiringShield harnessShield:
                return
                    $"{harnessShield.Designator} {harnessShield.Location}x{harnessShield.Corner} [{harnessShield.GetUniqueId()}]";

            case LayoutShield harnessShieldData:
                return $"{harnessShieldData.Designator} [{harnessShieldData.GetUniqueId()}]";

            case WiringTwist harnessTwist:
                return
                    $"{harnessTwist.Designator} {harnessTwist.Location}x{harnessTwist.Corner} [{harnessTwist.GetUniqueId()}]";

            case LayoutTwist harnessTwistData:
                return $"{harnessTwistData.Designator} [{harnessTwistData.GetUniqueId()}]";

            case NoConnectOnWiringDiagram harnessNoConnect:
                return $"{harnessNoConnect.Designator} {harnessNoConnect.Location} [{harnessNoConnect.GetUniqueId()}]";

            case NoConnectOnLayout harnessNoConnectData:
                return $"{harnessNoConnectData.Designator} [{harnessNoConnectData.GetUniqueId()}]";

            case WiringCable harnessCable:
                return $"{harnessCable.Designator} {harnessCable.Location}x{harnessCable.Corner} [{harnessCable.GetUniqueId()}]";

            case LayoutCable harnessCableData:
                return $"{harnessCableData.Designator} [{harnessCableData.GetUniqueId()}]";

            case HarnessParameter harnessParameter:
                // For example, name Gauge, value 20 and description wire size give "Gauge" = "20"
                // ("wire size") followed by the bracketed unique id.
                return
                    $"\"{harnessParameter.Name}\" = \"{harnessParameter.Value}\" (\"{harnessParameter.Description}\") [{harnessParameter.GetUniqueId()}]";

            case LayoutCovering harnessLayoutConvering:
                return $"{harnessLayoutConvering.Designator} [{harnessLayoutConvering.GetUniqueId()}]";

            case WiringAssociatedPart harnessAssociatedPart:
                // The null-conditional chain handles a missing part or comment: the text becomes
                // empty and the label is just a space and the bracketed unique id.
                return $"{harnessAssociatedPart.Part?.GetComment()?.GetText()} [{harnessAssociatedPart.GetUniqueId()}]";

            case LayoutAssociatedPart harnessLayoutAssociatedPart:
                return $"{harnessLayoutAssociatedPart.Part?.GetComment()?.GetText()} [{harnessLayoutAssociatedPart.GetUniqueId()}]";

            case WiringWireBreak harnessWireBreak:
                return $"{harnessWireBreak.Text} [{harnessWireBreak.GetUniqueId()}]";
        }

        return "Unknown object";
    }

    /// <summary>
    /// As an iterator, this reads the origin id only when the caller enumerates the result, not
    /// when the method is called.
    /// </summary>
    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutComponent layoutComponent)
    {
        yield return ("Wiring Diagram Origin Id", layoutComponent.WiringDiagramOriginId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutPin layoutPin)
    {
        yield return ("Wiring Diagram Origin Id", layoutPin.WiringDiagramOriginId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutAssociatedPart layoutAssociatedPart)
    {
        yield return ("Wiring Diagram Origin Id", layoutAssociatedPart.WiringDiagramOriginId.ToString());
    }

    /// <summary>
    /// The end junction unique ids are read from the junction objects at enumeration time, and the
    /// wire's kind is shown through ToString.
    /// </summary>
    private IEnumerable<(string Name, string Value)> GetObjectDetails(WiringWire harnessWire)
    {
        yield return ("End Junction 1", harnessWire.EndJunction1.GetUniqueId());
        yield return ("End Junction 2", harnessWire.EndJunction2.GetUniqueId());
        yield return ("Component Kind", harnessWire.ComponentKind.ToString());
    }

    /// <summary>
    /// Layout wires report the ids of the objects their ends connect to, rather than junction
    /// objects, together with their origin id and kind.
    /// </summary>
    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutWireData harnessWireData)
    {
        yield return ("Wiring Diagram Origin Id", harnessWireData.WiringDiagramOriginId.ToString());
        yield return ("End Junction 1", harnessWireData.EndJunction1ConnectedObjectId.ToString());
        yield return ("End Junction 2", harnessWireData.EndJunction2ConnectedObjectId.ToString());
        yield return ("Component Kind", harnessWireData.ComponentKind.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutBundle harnessBundle)
    {
        // Length is shown through its type's ToString, so its format is whatever that type
        // produces.
        yield return ("Length", harnessBundle.Length.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(WiringHarnessJunction harnessWireEndJunction)
    {
        // A wire end junction reports the single id of the object it is connected to.
        yield return ("Connected Object Id", harnessWireEndJunction.ConnectedObjectId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutHarnessJunction harnessBundleEndJunction)
    {
        // A bundle end junction reports the single connection point id here; its list of
        // unprocessed ids appears in the tree view.
        yield return ("Connected Connection Point Id", harnessBundleEndJunction.ConnectedConnectionPointId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(WiringInlineSplice harnessInlineSplice)
    {
        // An inline splice reports its single connected inline wire id here; the tree view lists
        // the unprocessed inline wire ids.
        yield return ("Connected Inline Wire Id", harnessInlineSplice.ConnectedInlineWireId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutSplice harnessSpliceData)
    {
        yield return ("Wiring Diagram Origin Id", harnessSpliceData.WiringDiagramOriginId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutShield harnessShieldData)
    {
        yield return ("Wiring Diagram Origin Id", harnessShieldData.WiringDiagramOriginId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutTwist harnessTwistData)
    {
        yield return ("Wiring Diagram Origin Id", harnessTwistData.WiringDiagramOriginId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(NoConnectOnLayout harnessNoConnectData)
    {
        yield return ("Wiring Diagram Origin Id", harnessNoConnectData.WiringDiagramOriginId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(LayoutCable harnessCableData)
    {
        yield return ("Wiring Diagram Origin Id", harnessCableData.WiringDiagramOriginId.ToString());
    }

    private IEnumerable<(string Name, string Value)> GetObjectDetails(ConnectionPointOnWiringDiagram connectionPoint)
    {
        // A connection point reports only its location here; connectors, bundles and parts are
        // shown in its tree view.
        yield return ("Location", connectionPoint.Location.ToString());
    }
}
