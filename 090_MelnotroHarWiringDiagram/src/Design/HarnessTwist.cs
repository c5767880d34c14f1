/*
 * Models a harness twist drawn as a rectangle from Location to Corner, holding the ids of the
 * wires it groups and the parameters read from its data object. The data-object constructor takes
 * the designator, corner and parameters from the data object once. The copy constructor gives the
 * copy its own wire list and parameter objects owned by the copy. Wires connect in one stage and
 * without duplicates.
 */
namespace Melnotro.Har.WiringDiagram.Design;

using Melnotro.Har.Base.Design.Interfaces;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using static Melnotro.Har.Base.Design.CoreObject;
using Melnotro.Har.Base.Design;
using System.Linq;

public class HarnessTwist : PlaceableObject, IHarnessTwist
{
    private Box2 boundingBox;
    private List<Layer2Id> connectedWiresIds;

    public new ISchDataHarnessTwist? DataObject => base.DataObject as ISchDataHarnessTwist;

    public string Designator { get; }
    public Point DesignatorLocation { get; }
    public Point Corner { get; }
    /// <summary>
    /// Computed on first read and cached in boundingBox; it is the plain rectangle between Location
    /// and Corner.
    /// </summary>
    public Box2 BoundingBox => boundingBox ?? (boundingBox = new Box2(Location.X, Location.Y, Corner.X, Corner.Y));

    public IReadOnlyList<Layer2Id> ConnectedWiresIds => connectedWiresIds;

    public IReadOnlyList<Melnotro.Har.Base.Design.HarnessParameter> Parameters { get; }
    public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;

    protected override string DebuggerDisplay => $"HarnessTwist {Designator} {Location}x{Corner} ({Id})";

    public HarnessTwist(Layer2Id id, ISchDataHarnessTwist dataObject) : base(id, dataObject)
    {
        // Null designator text becomes an empty string.
        Designator = dataObject.GetDesignator().GetText() ?? string.Empty;
        DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();
        Corner = dataObject.GetCorner().ToPoint();

        connectedWiresIds = new List<Layer2Id>();
        Parameters = Layer1Utils.CollectParameters(DataObject, (id1, dataParameter) => new Melnotro.Har.Base.Design.HarnessParameter(id1, dataParameter, this)).ToList();
    }

    /// <summary>Copy constructor.</summary>
    public HarnessTwist(HarnessTwist harnessTwist)
        : base(harnessTwist)
    {
        Designator = harnessTwist.Designator;
        DesignatorLocation = harnessTwist.DesignatorLocation;
        Corner = harnessTwist.Corner;

        connectedWiresIds = new List<Layer2Id>(harnessTwist.connectedWiresIds);
        // Each parameter is re-created with the copy as its owner, and the wire list is copied, so
        // changes to the copy leave the source untouched.
        Parameters = harnessTwist.Parameters.Select(parameter => new Melnotro.Har.Base.Design.HarnessParameter(parameter, this)).ToList();
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
    }

    public void ConnectWire(Layer2Id wireId)
    {
        // Duplicate connects are ignored, so each wire id appears once.
        if (!connectedWiresIds.Contains(wireId))
        {
            connectedWiresIds.Add(wireId);
        }
    }

    public bool DisconnectWire(Layer2Id wireId)
    {
        // Returns false if the wire was not connected.
        return connectedWiresIds.Remove(wireId);
    }

    public IReadOnlyList<Layer2Id> DisconnectWires()
    {
        // With no wires, the shared empty result is returned. Otherwise the current list goes to
        // the caller and a new empty one replaces it, so later connects do not change the returned
        // list.
        if (connectedWiresIds.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        List<Layer2Id> connectedWiresIdsCopy = connectedWiresIds;
        connectedWiresIds = new List<Layer2Id>();
        return connectedWiresIdsCopy;
    }
}
