/*
 * Models a harness bundle in a layout drawing as a line of junctions. It loads its designator
 * text, comment, designator placement, parameters and length values from a schematic data object,
 * or copies them from another bundle when cloned. The CreateEndJunction overrides build
 * HarnessBundleEndJunction ends that start with any connection point the data object reports, and
 * the constructors depend on the first and last junctions having that type. ConnectConnectionPoint
 * hands a connection point to whichever end lies within the proximity delta of its location. The
 * disconnect methods pass the request on to both ends.
 */
using System.Diagnostics;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using Harness = Melnotro.Har.Base.Design;

namespace Melnotro.Har.LayoutDrawing.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public class HarnessBundle : Harness.HarnessLine
{
    #region Private backing fields

    private string name;
    private string comment;

    #endregion

    #region Public properties

    public ISchDataHarnessBundle DataObject => base.DataObject as ISchDataHarnessBundle;

    public override string Name
    {
        get => name;
        // A null value is stored as an empty string, and both constructors assign through this
        // setter, so the getter does not return null.
        set => name = value ?? string.Empty;
    }

    public string Comment
    {
        get => comment;
        set => comment = value ?? string.Empty;
    }

    public override Point DesignatorLocation { get; }

    public bool DesignatorIsHidden { get; set; }

    public HarnessBundleEndJunction EndJunction1 { get; }

    public HarnessBundleEndJunction EndJunction2 { get; }

    public long Length { get; set; }

    public bool LengthLocked { get; }

    public long DrawnLength { get; set; }

    public bool IsLengthSetManually { get; }

    public bool ShowBreakSymbol { get; }

    public bool ShouldSetDesignatorVisible { get; set; }

    #endregion

    /// <summary>
    /// Reads Junctions[0], so the display text needs at least one junction.
    /// </summary>
    protected override string DebuggerDisplay => $"{nameof(HarnessBundle)} with {Junctions.Count} junction(s) that " +
        $"starts in {Junctions[0].Location} ({Id})";

    #region Constructors

    public HarnessBundle(Layer2Id id, ISchDataHarnessBundle dataObject, IReadOnlyList<Point> junctionsPoints) :
        base(id, dataObject, junctionsPoints)
    {
        Name = dataObject.GetDesignator().GetText();
        Comment = dataObject.GetComment().GetText();

        DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();
        DesignatorIsHidden = dataObject.GetDesignator().GetIsHidden();

        // The cast throws if the base class put another junction type at either end. The ends are
        // cast once here so later reads need no cast. With a single junction, both properties
        // refer to the same object.
        EndJunction1 = (HarnessBundleEndJunction)Junctions[0];
        EndJunction2 = (HarnessBundleEndJunction)Junctions[^1];

        // Each parameter is created with this bundle as its owner.
        Parameters = Layer1Utils.CollectParameters(DataObject,
            (id1, dataParameter) => new Harness.HarnessParameter(id1, dataParameter, this)).ToList();
        // True only when a length parameter exists and its read-only state is the system or
        // partition state. A missing parameter gives null, which matches neither pattern, so the
        // length is not locked.
        LengthLocked = dataObject.GetLengthParameter()?.GetReadOnlyState() is
            Rt_Schematic.TParameter_ReadOnlyState.proREADONLYSTATE_SYSTEM
                or Rt_Schematic.TParameter_ReadOnlyState.ePARAMETER_READ_ONLY_STATE_PARTITION;
        Length = dataObject.Length;
        DrawnLength = dataObject.DrawnLength;
        IsLengthSetManually = dataObject.IsLengthSetManually;
        ShowBreakSymbol = dataObject.ShowBreakSymbol;
        ShouldSetDesignatorVisible = dataObject.ShouldSetDesignatorVisible;
    }

    /// <summary>
    /// This constructor is used by the cloning routine.
    /// </summary>
    public HarnessBundle(HarnessBundle harnessBundle) : base(harnessBundle)
    {
        Name = harnessBundle.Name;
        Comment = harnessBundle.Comment;

        DesignatorLocation = harnessBundle.DesignatorLocation;
        DesignatorIsHidden = harnessBundle.DesignatorIsHidden;

        EndJunction1 = (HarnessBundleEndJunction)Junctions[0];
        EndJunction2 = (HarnessBundleEndJunction)Junctions[^1];

        // Parameters are rebuilt with the clone as owner, so the clone's parameters do not point
        // back at the source bundle.
        Parameters = harnessBundle.Parameters.Select(parameter =>
            new Harness.HarnessParameter(parameter, this)).ToList();
        Length = harnessBundle.Length;
        DrawnLength = harnessBundle.DrawnLength;
        IsLengthSetManually = harnessBundle.IsLengthSetManually;
        ShowBreakSymbol = harnessBundle.ShowBreakSymbol;
        ShouldSetDesignatorVisible = harnessBundle.ShouldSetDesignatorVisible;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Only layout-drawing object visitors are dispatched to; any other visitor is ignored without
    /// effect.
    /// </summary>
    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is IHarnessLayoutDrawingObjectsVisitor layoutDrawingObjectsVisitor)
        {
            layoutDrawingObjectsVisitor.Visit(this);
        }
    }

    #endregion

    protected override Harness.HarnessJunction CreateEndJunction1(Point location)
    {
        // Stays empty when end 1 has no connection point in the data object.
        Layer2Id connectionPointId = Layer2Id.Empty;
        if (DataObject.IsEndVertex1ConnectedToAnyConnectionPoint())
        {
            connectionPointId = new Layer2Id(DataObject.EndVertex1ConnectedConnectionPointUniqueId);
        }

        return new HarnessBundleEndJunction(location, this, connectionPointId);
    }

    protected override Harness.HarnessJunction CreateEndJunction2(Point location)
    {
        Layer2Id connectionPointId = Layer2Id.Empty;
        if (DataObject.IsEndVertex2ConnectedToAnyConnectionPoint())
        {
            connectionPointId = new Layer2Id(DataObject.EndVertex2ConnectedConnectionPointUniqueId);
        }

        return new HarnessBundleEndJunction(location, this, connectionPointId);
    }

    #region Public methods to connect bundle end junctions to cable structure end junctions or/and headers

    /// <summary>
    /// End 1 is tested first, so if both ends lie within the delta of the location, only end 1 gets
    /// the connection point. The flag goes straight to the end junction: false records the id as an
    /// unprocessed candidate, and true makes it the connected id only if it is already a candidate.
    /// Returns false when neither end is close enough.
    /// </summary>
    public bool ConnectConnectionPoint(Layer2Id connectionPointId, Point connectionPointLocation,
        int proximityDelta, bool isProcessedConnection)
    {
        if (connectionPointLocation.AreConnected(EndJunction1.Location, proximityDelta))
        {
            EndJunction1.ConnectConnectionPoint(connectionPointId, isProcessedConnection);
            return true;
        }

        if (connectionPointLocation.AreConnected(EndJunction2.Location, proximityDelta))
        {
            EndJunction2.ConnectConnectionPoint(connectionPointId, isProcessedConnection);
            return true;
        }

        return false;
    }

    /// <summary>
    /// The || short-circuits: if end 1 removes the id, end 2 is not asked. An id listed on both
    /// ends is then removed from end 1 only. Only the ends' unprocessed lists change.
    /// </summary>
    public bool DisconnectConnectionPoint(Layer2Id connectionPointId) =>
        EndJunction1.DisconnectConnectionPoint(connectionPointId) || EndJunction2.DisconnectConnectionPoint(connectionPointId);

    /// <summary>
    /// Empties the unprocessed lists of both ends and returns their former ids, end 1's first.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectConnectionPoints() => EndJunction1.DisconnectConnectionPoints().
        Concat(EndJunction2.DisconnectConnectionPoints()).ToList();

    /// <summary>
    /// A bundle's ends hold connection points, not pins, so no pin is disconnected.
    /// </summary>
    public override bool DisconnectPin(Layer2Id pinId) => false;

    #endregion
}
