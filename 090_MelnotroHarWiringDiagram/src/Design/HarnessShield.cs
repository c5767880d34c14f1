/*
 * Models a rectangular harness shield on a wiring diagram, spanning from Location to Corner. The
 * main constructor reads the designator, comment, vault identifiers, corner and parameters from
 * the schematic data object once, so these properties hold the values present at construction. The
 * copy constructor gives the copy its own wire list and its own parameter objects. Wires are
 * tracked by id only. The bounding box is produced on first read through the virtual
 * CalculateBoundingBox.
 */
namespace Melnotro.Har.WiringDiagram.Design;

using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Workspace;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using System;
using System.Linq;

public class HarnessShield : PlaceableObject, IHarnessShield
{
    private Box2 boundingBox;
    private List<Layer2Id> connectedWiresIds;

    public new ISchDataHarnessShield? DataObject => base.DataObject as ISchDataHarnessShield;

    public string Designator { get; }
    public string Comment { get; }
    public Point DesignatorLocation { get; }
    public Point Corner { get; }
    public THarnessShieldStyle Style { get; }

    /// <summary>
    /// Built on first read and then cached in boundingBox. Because the call waits until then, an
    /// override of CalculateBoundingBox can use fields that a subclass constructor sets after this
    /// base constructor has run.
    /// </summary>
    public Box2 BoundingBox => boundingBox ?? (boundingBox = CalculateBoundingBox());

    public IReadOnlyList<Layer2Id> ConnectedWiresIds => connectedWiresIds;

    // IHarnessVaultItem properties.
    public string DesignItemId { get; }
    public string VaultGUID { get; }
    public string ItemGUID { get; }
    public string RevisionGUID { get; }
    public string SourceLibraryName { get; }
    public TComponentKind ComponentKind { get; }

    public IReadOnlyList<Melnotro.Har.Base.Design.HarnessParameter> Parameters { get; }
    public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;

    protected override string DebuggerDisplay => $"HarnessShield {Designator} {Location}x{Corner} ({Id})";

    public HarnessShield(Layer2Id id, ISchDataHarnessShield dataObject, THarnessShieldStyle style)
        : base(id, dataObject)
    {
        // Missing designator or comment text becomes an empty string, so Designator and Comment
        // are never null.
        Designator = dataObject.GetDesignator().GetText() ?? string.Empty;
        Comment = dataObject.GetComment().GetText() ?? string.Empty;
        DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();

        DesignItemId = DataObject.GetDesignItemId();
        VaultGUID = DataObject.GetVaultGUID();
        ItemGUID = DataObject.GetItemGUID();
        RevisionGUID = DataObject.GetRevisionGUID();
        SourceLibraryName = DataObject.GetSourceLibraryName();
        ComponentKind = DataObject.GetComponentKind();

        Corner = dataObject.GetCorner().ToPoint();
        Style = style;

        connectedWiresIds = new List<Layer2Id>();
        // Each collected parameter is created with this shield as its owner.
        Parameters = Layer1Utils.CollectParameters(DataObject, (id1, dataParameter) => new Melnotro.Har.Base.Design.HarnessParameter(id1, dataParameter, this)).ToList();
    }

    /// <summary>Copy constructor.</summary>
    public HarnessShield(HarnessShield harnessShield)
        : base(harnessShield)
    {
        Designator = harnessShield.Designator;
        Comment = harnessShield.Comment;
        DesignatorLocation = harnessShield.DesignatorLocation;

        DesignItemId = harnessShield.DesignItemId;
        VaultGUID = harnessShield.VaultGUID;
        ItemGUID = harnessShield.ItemGUID;
        RevisionGUID = harnessShield.RevisionGUID;
        SourceLibraryName = harnessShield.SourceLibraryName;
        ComponentKind = harnessShield.ComponentKind;

        Corner = harnessShield.Corner;
        Style = harnessShield.Style;

        // A fresh wire list keeps connects on the copy from changing the source, and each
        // parameter is re-created with the copy as its owner.
        connectedWiresIds = new List<Layer2Id>(harnessShield.connectedWiresIds);
        Parameters = harnessShield.Parameters.Select(parameter => new Melnotro.Har.Base.Design.HarnessParameter(parameter, this)).ToList();
    }

    /// <summary>
    /// Only visitors that implement IHarnessWiringDiagramObjectsVisitor are called; any other
    /// visitor is silently ignored.
    /// </summary>
    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
    }

    protected virtual Box2 CalculateBoundingBox()
    {
        return new Box2(Location.X, Location.Y, Corner.X, Corner.Y);
    }

    public void ConnectWire(Layer2Id wireId)
    {
        // Connecting a wire that is already listed does nothing, so each id appears at most once.
        if (!connectedWiresIds.Contains(wireId))
        {
            connectedWiresIds.Add(wireId);
        }
    }

    public bool DisconnectWire(Layer2Id wireId)
    {
        // Returns false when the id was not connected.
        return connectedWiresIds.Remove(wireId);
    }

    public IReadOnlyList<Layer2Id> DisconnectWires()
    {
        // With no wires, the shared empty result is returned and the current list is kept.
        if (connectedWiresIds.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        // The current list itself goes to the caller and a new empty list replaces it, so later
        // connects do not change what the caller received.
        List<Layer2Id> connectedWiresIdsCopy = connectedWiresIds;
        connectedWiresIds = new List<Layer2Id>();
        return connectedWiresIdsCopy;
    }
}
