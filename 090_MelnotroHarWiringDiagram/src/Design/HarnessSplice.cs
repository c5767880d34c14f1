/*
 * Models a harness splice placed at a single point, with associated parts built from the data
 * object's associated-part entries. Wires connect in two stages. Every wire first enters the
 * unprocessed list, and a processed connect only succeeds for a wire already there, so the
 * processed list is a subset. Disconnect operations clear both lists together, and the splice's
 * own Location is its single connect point.
 */
namespace Melnotro.Har.WiringDiagram.Design;

using Melnotro.Har.Base.Design.Interfaces;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Rt_Schematic;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using System;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Extensions;
using System.Linq;
using Melnotro.Sch.Layer2Base.Utils;
using RT_Workspace;
using IHarnessComponent = Melnotro.Har.Base.Design.Interfaces.IHarnessComponent;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

public class HarnessSplice : PlaceableObject, IHarnessSplice, IHarnessAssociatedPartsOwner
{
    private List<Layer2Id> connectedWiresIds;
    private List<Layer2Id> connectedWiresIdsUnprocessed;

    public new ISchDataHarnessSplice? DataObject => base.DataObject as ISchDataHarnessSplice;

    public string Designator { get; }
    public Point DesignatorLocation { get; }
    public THarnessSpliceStyle Style { get; }

    public IReadOnlyList<Layer2Id> ConnectedWiresIds => connectedWiresIds;
    public IReadOnlyList<Layer2Id> ConnectedWiresIdsUnprocessed => connectedWiresIdsUnprocessed;
    public IReadOnlyList<HarnessAssociatedPart> AssociatedParts { get; }

    public IReadOnlyList<IHarnessAssociatedPart> HarnessAssociatedParts => AssociatedParts;

    // Overridden methods.

    protected override string DebuggerDisplay => $"HarnessSplice {Style} {Location} ({Id})";

    // Constructors.

    public HarnessSplice(Layer2Id id, ISchDataHarnessSplice dataObject, THarnessSpliceStyle style)
        : base(id, dataObject)
    {
        Designator = dataObject.GetDesignator().GetText() ?? string.Empty;
        DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();
        Style = style;

        connectedWiresIds = new List<Layer2Id>();
        connectedWiresIdsUnprocessed = new List<Layer2Id>();
        // Each part takes its data item's unique id and a designator numbered from 1. A splice
        // designated SP1 with two parts gives SP1_Associated1 and SP1_Associated2.
        AssociatedParts = dataObject.AssociatedParts.Select((item, index) => new HarnessAssociatedPart(new Layer2Id(item.GetUniqueId()), this, item, $"{Designator}_Associated{index + 1}")).ToList();
    }

    /// <summary>Copy constructor.</summary>
    public HarnessSplice(HarnessSplice harnessSplice)
        : base(harnessSplice)
    {
        Designator = harnessSplice.Designator;
        DesignatorLocation = harnessSplice.DesignatorLocation;
        Style = harnessSplice.Style;

        connectedWiresIds = new List<Layer2Id>(harnessSplice.connectedWiresIds);
        // Copying both wire lists keeps the copy's connections separate. The associated parts
        // below fall back to the source's own list, shared with the source, when the source's
        // DataObject is not a splice data object.
        connectedWiresIdsUnprocessed = new List<Layer2Id>(harnessSplice.connectedWiresIdsUnprocessed);
        // The associated parts are rebuilt from the source's data object so that this splice owns
        // its own part objects.
        AssociatedParts = harnessSplice.DataObject?.AssociatedParts.Select((item, index) => new HarnessAssociatedPart(new Layer2Id(item.GetUniqueId()), this, item, $"{Designator}_Associated{index + 1}")).ToList() ?? harnessSplice.AssociatedParts;
    }

    // Public methods.

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
    }

    public void ConnectWire(Layer2Id wireId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            // A processed connect for a wire not yet recorded as unprocessed is ignored, so
            // callers must make the unprocessed connect first.
            if (!connectedWiresIds.Contains(wireId) && connectedWiresIdsUnprocessed.Contains(wireId))
            {
                connectedWiresIds.Add(wireId);
            }
        }
        else
        {
            if (!connectedWiresIdsUnprocessed.Contains(wireId))
            {
                connectedWiresIdsUnprocessed.Add(wireId);
            }
        }
    }

    public bool DisconnectWire(Layer2Id wireId)
    {
        connectedWiresIds.Remove(wireId);
        // The id is removed from both lists; the return value says whether it was in the
        // unprocessed list.
        return connectedWiresIdsUnprocessed.Remove(wireId);
    }

    public IReadOnlyList<Layer2Id> DisconnectWires()
    {
        // An empty unprocessed list means nothing is connected, since the processed list is a
        // subset of it, so the shared empty result is returned.
        if (connectedWiresIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        connectedWiresIds = new List<Layer2Id>();
        // The caller receives the former unprocessed list, which holds every connected wire, and
        // both fields start over with new lists.
        List<Layer2Id> connectedWiresIdsCopy = connectedWiresIdsUnprocessed;
        connectedWiresIdsUnprocessed = new List<Layer2Id>();
        return connectedWiresIdsCopy;
    }

    public IEnumerable<(Layer2Id Id, Point Location)> GetConnectLocations()
    {
        return (Id, Location).ToSingleItemSequence();
    }

    /// <summary>
    /// The designator is passed through unchanged to HarnessComponentUtils, which builds the
    /// component.
    /// </summary>
    public IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator)
        => HarnessComponentUtils.CreateAssociatedPart(dataComponent, designator);
}
