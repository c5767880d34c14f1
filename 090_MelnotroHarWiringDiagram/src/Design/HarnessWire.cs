/*
 * Models one wire of a harness wiring diagram on top of the shared harness-line geometry. It keeps
 * the wire's text, colour and library identity, and it tracks which neighbouring objects are
 * attached to it. The main constructor reads all of this from the backing data object, and the
 * copy constructor duplicates a built wire, including its connection lists. Objects that sit at a
 * wire end (pins, splices, shields with connections, no-connects, wire breaks) are matched by
 * distance to an end junction and stored on that junction. Inline splices and wire labels are kept
 * in a processed list and an unprocessed list on the wire, and shields, twists and cables in a
 * plain list each. The IHarnessPartialWire members expose these values and compare two wires by
 * part identity, colours and parameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Har.WiringDiagram.Design
{
    /// <summary>
    /// Adds wire-specific state, such as typed end junctions, connection lists and part data, to
    /// the generic harness line, and serves it through several interfaces.
    /// </summary>
    public class HarnessWire : HarnessLine, IHarnessWire, IHarnessVaultItem, IDesignatorOwner, SCHInterfaces.IHarnessPartialWire
    {
        /// <summary>
        /// Narrows the base data object to the wire data type; the result is null if the base
        /// object is of another type.
        /// </summary>
        [DebuggerHidden]
        public new ISchDataHarnessWire DataObject => base.DataObject as ISchDataHarnessWire;

        #region -- Core object's properties --

        /// <summary>
        /// Backing field for NetName; it may be null, and the getter turns that into a placeholder.
        /// </summary>
        private string netName;
        public string NetName
        {
            // A null net name is read back as "*", so callers always get a non-null value even
            // though the setter stores null unchanged.
            get => netName ?? "*";
            set => netName = value;
        }

        private string name;
        public override string Name
        {
            get => name;
            // Null is coerced to an empty string, so any name that has been set is never null; the
            // constructors always set it.
            set => name = value ?? string.Empty;
        }

        private string comment;
        public string Comment
        {
            get => comment;
            set => comment = value ?? string.Empty;
        }

        private string description;
        public string Description
        {
            get => description;
            set => description = value ?? string.Empty;
        }

        /// <summary>
        /// Get-only; it is fixed by the constructors and does not follow later edits to the wire.
        /// </summary>
        public override Point DesignatorLocation { get; }

        public bool DesignatorIsHidden { get; set; }

        /// <summary>
        /// Primary colour taken straight from the data object. The other three colours use
        /// uint.MaxValue when their parameter is absent.
        /// </summary>
        public uint Color { get; set; }
        public uint BorderColor { get; set; }
        public uint SecondaryColor { get; set; }
        public uint TertiaryColor { get; set; }

        /// <summary>
        /// Raw parameter text behind each colour, or an empty string when that parameter is
        /// missing.
        /// </summary>
        public string PrimaryColorString { get; set; }
        public string SecondaryColorString { get; set; }
        public string TertiaryColorString { get; set; }
        public string BorderColorString { get; set; }


        public string VaultGUID { get; set; }

        public string ItemGUID { get; set; }

        public string RevisionGUID { get; set; }

        public string DesignItemId { get; set; }


        public string SourceLibraryName { get; set; }

        public string SourceLibraryFullName { get; set; }

        /// <summary>
        /// Get-only and set once by each constructor.
        /// </summary>
        public RT_Workspace.TComponentKind ComponentKind { get; }

        #endregion

        /// <summary>
        /// First and last entries of Junctions, cached with their concrete type so the connect and
        /// disconnect methods can reach end-only operations.
        /// </summary>
        public HarnessWireEndJunction EndJunction1 { get; }
        public HarnessWireEndJunction EndJunction2 { get; }

        [DebuggerHidden]
        public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;

        [DebuggerHidden]
        public Layer2Id EndJunction1ConnectedObjectId => EndJunction1.ConnectedObjectId;

        [DebuggerHidden]
        public Layer2Id EndJunction2ConnectedObjectId => EndJunction2.ConnectedObjectId;

        /// <summary>
        /// Inline splices whose connection has been confirmed; see ConnectInlineSplice for how an
        /// id gets here.
        /// </summary>
        private List<Layer2Id> _connectedInlineSplicesIds;
        [DebuggerHidden]
        public IReadOnlyList<Layer2Id> ConnectedInlineSplicesIds => _connectedInlineSplicesIds;

        /// <summary>
        /// Every inline splice found on the wire. The processed list holds only ids that are also
        /// here.
        /// </summary>
        private List<Layer2Id> _connectedInlineSplicesIdsUnprocessed;
        [DebuggerHidden]
        public IReadOnlyList<Layer2Id> ConnectedInlineSplicesIdsUnprocessed => _connectedInlineSplicesIdsUnprocessed;

        /// <summary>
        /// Processed and unprocessed wire labels follow the same two-list rule as inline splices.
        /// </summary>
        private List<Layer2Id> _connectedWireLabelsIds;
        [DebuggerHidden]
        public IReadOnlyList<Layer2Id> ConnectedWireLabelsIds => _connectedWireLabelsIds;

        private List<Layer2Id> _connectedWireLabelsIdsUnprocessed;
        [DebuggerHidden]
        public IReadOnlyList<Layer2Id> ConnectedWireLabelsIdsUnprocessed => _connectedWireLabelsIdsUnprocessed;

        /// <summary>
        /// Shields, twists and cables use a single list each, with no processed or unprocessed
        /// split.
        /// </summary>
        private List<Layer2Id> _connectedShieldsIds;
        [DebuggerHidden]
        public IReadOnlyList<Layer2Id> ConnectedShieldsIds => _connectedShieldsIds;

        private List<Layer2Id> _connectedTwistsIds;
        [DebuggerHidden]
        public IReadOnlyList<Layer2Id> ConnectedTwistsIds => _connectedTwistsIds;

        private List<Layer2Id> _connectedCablesIds;
        [DebuggerHidden]
        public IReadOnlyList<Layer2Id> ConnectedCablesIds => _connectedCablesIds;

        public bool ShouldSetNameFromLogicalSignal { get; set; }
        public bool ShouldSetNameFromWireLabel { get; set; }
        public bool ShouldSetDesignatorVisible { get; set; }

        /// <summary>
        /// Reads Junctions[0], so it assumes the wire has at least one junction.
        /// </summary>
        protected override string DebuggerDisplay => $"HarnessWire \"{Name}\" with {Junctions.Count} junction(s) that starts in {Junctions[0].Location} ({Id})";

        public HarnessWire(
            Layer2Id id,
            ISchDataHarnessWire dataObject,
            IReadOnlyList<Point> junctionsPoints)
            : base(id, dataObject, junctionsPoints)
        {
            // -- Setting the core object's properties -- 
            Name = dataObject.GetDesignator().GetText();
            // Each text value passes through the property setters, so a null text becomes an empty
            // string, or "*" when read back from NetName.
            Comment = dataObject.GetComment().GetText();
            NetName = dataObject.GetNetName().GetText();
            Description = dataObject.GetDescription().GetText();
            DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();
            DesignatorIsHidden = dataObject.GetDesignator().GetIsHidden();
            Color = dataObject.GetColor();
            VaultGUID = DataObject.GetVaultGUID().ToLayer2String();
            ItemGUID = DataObject.GetItemGUID().ToLayer2String();
            RevisionGUID = DataObject.GetRevisionGUID().ToLayer2String();
            DesignItemId = DataObject.GetDesignItemId().ToLayer2String();
            SourceLibraryName = DataObject.GetSourceLibraryName().ToLayer2String();
            // Unlike SourceLibraryName above, this is stored as returned, without ToLayer2String.
            SourceLibraryFullName = DataObject.GetSourceLibraryName();

            // -- Core object's properties set. -- 

            EndJunction1 = (HarnessWireEndJunction)Junctions[0];
            // Both casts throw InvalidCastException if the end junctions are not
            // HarnessWireEndJunction; CreateEndJunction1 and CreateEndJunction2 below build that
            // type. For a wire with one junction, both properties refer to the same object.
            EndJunction2 = (HarnessWireEndJunction)Junctions[Junctions.Count - 1];

            // Wraps every parameter of the data object in a HarnessParameter owned by this wire.
            // The colour lookups below depend on this list being built first.
            Parameters = Layer1Utils.CollectParameters<Melnotro.Har.Base.Design.HarnessParameter>(
                    DataObject,
                    (id1, dataParameter) => new Melnotro.Har.Base.Design.HarnessParameter(id1, dataParameter, this))
                .ToList();


            // Parameter names are matched case-insensitively, and the first match wins if a name
            // appears more than once.
            var colorParameter = Parameters.FirstOrDefault(p => p.Name.EqualsIgnoreCase("Color"));
            var borderParameter = Parameters.FirstOrDefault(p => p.Name.EqualsIgnoreCase("Border"));
            var secondaryParameter = Parameters.FirstOrDefault(p => p.Name.EqualsIgnoreCase("Secondary Color"));
            var tertiaryParameter = Parameters.FirstOrDefault(p => p.Name.EqualsIgnoreCase("Tertiary Color"));

            // A missing parameter gives an empty string rather than null.
            PrimaryColorString = colorParameter?.Value ?? string.Empty;
            SecondaryColorString = secondaryParameter?.Value ?? string.Empty;
            TertiaryColorString = tertiaryParameter?.Value ?? string.Empty;
            BorderColorString = borderParameter?.Value ?? string.Empty;

            // A missing Border, Secondary Color or Tertiary Color parameter is marked with
            // uint.MaxValue. Only when the parameter exists is the data object's colour cast and
            // used. For example, a wire with only "Color" and "Border" parameters gets a real
            // border colour and uint.MaxValue for its secondary and tertiary colours.
            BorderColor = borderParameter is null ? uint.MaxValue : (uint)DataObject.BorderColor;
            SecondaryColor = secondaryParameter is null ? uint.MaxValue : (uint)DataObject.SecondaryColor;
            TertiaryColor = tertiaryParameter is null ? uint.MaxValue : (uint)DataObject.TertiaryColor;

            // All connection lists start empty; the connect methods fill them later.
            _connectedInlineSplicesIds = new List<Layer2Id>();
            _connectedInlineSplicesIdsUnprocessed = new List<Layer2Id>();
            _connectedWireLabelsIds = new List<Layer2Id>();
            _connectedWireLabelsIdsUnprocessed = new List<Layer2Id>();
            _connectedShieldsIds = new List<Layer2Id>();
            _connectedTwistsIds = new List<Layer2Id>();
            _connectedCablesIds = new List<Layer2Id>();

            ShouldSetNameFromLogicalSignal = dataObject.ShouldSetNameFromLogicalSignal;
            ShouldSetNameFromWireLabel = dataObject.ShouldSetNameFromWireLabel;
            ShouldSetDesignatorVisible = dataObject.ShouldSetDesignatorVisible;
            ComponentKind = dataObject.GetComponentKind();
        }

        /// <summary>
        /// Copies a built wire. The base copy constructor supplies Junctions, and the end-junction
        /// casts below depend on it.
        /// </summary>
        public HarnessWire(HarnessWire harnessWire) : base(harnessWire)
        {
            // -- Setting the core object's properties -- 
            Name = harnessWire.Name;
            Comment = harnessWire.Comment;
            Description = harnessWire.Description;
            NetName = harnessWire.NetName;
            DesignatorLocation = harnessWire.DesignatorLocation;
            DesignatorIsHidden = harnessWire.DesignatorIsHidden;
            Color = harnessWire.Color;
            BorderColor = harnessWire.BorderColor;
            SecondaryColor = harnessWire.SecondaryColor;
            TertiaryColor = harnessWire.TertiaryColor;

            PrimaryColorString = harnessWire.PrimaryColorString;
            SecondaryColorString = harnessWire.SecondaryColorString;
            TertiaryColorString = harnessWire.TertiaryColorString;
            BorderColorString = harnessWire.BorderColorString;

            VaultGUID = harnessWire.VaultGUID;
            ItemGUID = harnessWire.ItemGUID;
            RevisionGUID = harnessWire.RevisionGUID;
            DesignItemId = harnessWire.DesignItemId;

            SourceLibraryName = harnessWire.SourceLibraryName;
            SourceLibraryFullName = harnessWire.SourceLibraryFullName;
            // -- Core object's properties set. --

            EndJunction1 = (HarnessWireEndJunction)Junctions[0];
            EndJunction2 = (HarnessWireEndJunction)Junctions[Junctions.Count - 1];

            // Parameters are rebuilt with this copy as their owner, so the copy does not share
            // parameter objects with the source.
            Parameters = harnessWire.Parameters.Select(parameter => new Melnotro.Har.Base.Design.HarnessParameter(parameter, this)).ToList();

            // New list instances keep the copy's connections separate: connecting or disconnecting
            // on one wire leaves the other unchanged.
            _connectedInlineSplicesIds = new List<Layer2Id>(harnessWire._connectedInlineSplicesIds);
            _connectedInlineSplicesIdsUnprocessed = new List<Layer2Id>(harnessWire._connectedInlineSplicesIdsUnprocessed);
            _connectedWireLabelsIds = new List<Layer2Id>(harnessWire._connectedWireLabelsIds);
            _connectedWireLabelsIdsUnprocessed = new List<Layer2Id>(harnessWire._connectedWireLabelsIdsUnprocessed);
            _connectedShieldsIds = new List<Layer2Id>(harnessWire._connectedShieldsIds);
            _connectedTwistsIds = new List<Layer2Id>(harnessWire._connectedTwistsIds);
            _connectedCablesIds = new List<Layer2Id>(harnessWire._connectedCablesIds);

            ShouldSetNameFromLogicalSignal = harnessWire.ShouldSetNameFromLogicalSignal;
            ShouldSetNameFromWireLabel = harnessWire.ShouldSetNameFromWireLabel;
            ShouldSetDesignatorVisible = harnessWire.ShouldSetDesignatorVisible;
            ComponentKind = harnessWire.ComponentKind;
        }

        /// <summary>
        /// Only visitors of the wiring-diagram kind see the wire; any other visitor is ignored
        /// without error.
        /// </summary>
        public override void Accept(IObjectVisitor visitor)
        {
            if (visitor is IHarnessWiringDiagramObjectsVisitor widVisitor)
                widVisitor.Visit(this);
        }

        /// <summary>
        /// Records the object that the data object reports at end vertex 1. When nothing is
        /// connected there, the id stays Layer2Id.Empty.
        /// </summary>
        protected override HarnessJunction CreateEndJunction1(Point location)
        {
            Layer2Id id = Layer2Id.Empty;

            if (DataObject.IsEndVertex1ConnectedToAnyObject())
            {
                id = new Layer2Id(DataObject.EndVertex1ConnectedObjectUniqueId);
            }

            return new HarnessWireEndJunction(location, this, id);
        }

        /// <summary>
        /// Mirrors CreateEndJunction1 for end vertex 2.
        /// </summary>
        protected override HarnessJunction CreateEndJunction2(Point location)
        {
            Layer2Id id = Layer2Id.Empty;

            if (DataObject.IsEndVertex2ConnectedToAnyObject())
            {
                id = new Layer2Id(DataObject.EndVertex2ConnectedObjectUniqueId);
            }

            return new HarnessWireEndJunction(location, this, id);
        }

        #region -- Pins methods --

        /// <summary>
        /// Tries end 1 first and then end 2, and connects to the first end within proximityDelta.
        /// If both ends are within range, as on a very short wire, end 1 takes the pin. It returns
        /// false and changes nothing when neither end is close enough.
        /// </summary>
        public bool ConnectPin(Layer2Id pinId, Point pinLocation, int proximityDelta, bool isProcessedConnection)
        {
            if (pinLocation.AreConnected(EndJunction1.Location, proximityDelta))
            {
                EndJunction1.ConnectPin(pinId, isProcessedConnection);
                return true;
            }

            if (pinLocation.AreConnected(EndJunction2.Location, proximityDelta))
            {
                EndJunction2.ConnectPin(pinId, isProcessedConnection);
                return true;
            }

            return false;
        }

        /// <param name="toFirstEndJunction">True - first end junction, false - second</param>
        protected void ConnectPin(Layer2Id pinId, bool toFirstEndJunction)
        {
            if (toFirstEndJunction)
            {
                EndJunction1.ConnectPin(pinId, false);
                EndJunction1.ConnectPin(pinId, true);
            }
            else
            {
                EndJunction2.ConnectPin(pinId, false);
                EndJunction2.ConnectPin(pinId, true);
            }
        }

        /// <summary>
        /// Short-circuits: end 2 is tried only when end 1 did not hold the pin.
        /// </summary>
        public override bool DisconnectPin(Layer2Id pinId)
            => EndJunction1.DisconnectPin(pinId) || EndJunction2.DisconnectPin(pinId);

        /// <summary>
        /// Collects the ids released by both ends, end 1's first, into a new list.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectPins()
            => new List<Layer2Id>(EndJunction1.DisconnectPins().Concat(EndJunction2.DisconnectPins()));

        #endregion

        #region -- Splices methods --

        /// <summary>
        /// Same end-matching rule as ConnectPin: end 1 is checked first, then end 2, and the result
        /// is false when neither is within proximityDelta.
        /// </summary>
        public bool ConnectSplice(Layer2Id spliceId, Point spliceLocation, int proximityDelta, bool isProcessedConnection)
        {
            if (spliceLocation.AreConnected(EndJunction1.Location, proximityDelta))
            {
                EndJunction1.ConnectSplice(spliceId, isProcessedConnection);
                return true;
            }

            if (spliceLocation.AreConnected(EndJunction2.Location, proximityDelta))
            {
                EndJunction2.ConnectSplice(spliceId, isProcessedConnection);
                return true;
            }

            return false;
        }

        /// <param name="toFirstEndJunction">True - first end junction, false - second</param>
        protected void ConnectSplice(Layer2Id spliceId, bool toFirstEndJunction)
        {
            if (toFirstEndJunction)
            {
                EndJunction1.ConnectSplice(spliceId, false);
                EndJunction1.ConnectSplice(spliceId, true);
            }
            else
            {
                EndJunction2.ConnectSplice(spliceId, false);
                EndJunction2.ConnectSplice(spliceId, true);
            }
        }

        /// <summary>
        /// Tries end 1 first and asks end 2 only if end 1 did not have the splice.
        /// </summary>
        public bool DisconnectSplice(Layer2Id spliceId)
            => EndJunction1.DisconnectSplice(spliceId) || EndJunction2.DisconnectSplice(spliceId);

        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectSplices()
            => new List<Layer2Id>(EndJunction1.DisconnectSplices().Concat(EndJunction2.DisconnectSplices()));

        #endregion

        #region -- ShieldsWithConnections methods --

        /// <summary>
        /// The shield's pin location is matched against the two ends in the same order as pins and
        /// splices.
        /// </summary>
        public bool ConnectShieldWithConnection(Layer2Id shieldWithConnectionId, Point shieldWithConnectionPinLocation, int proximityDelta, bool isProcessedConnection)
        {
            if (shieldWithConnectionPinLocation.AreConnected(EndJunction1.Location, proximityDelta))
            {
                EndJunction1.ConnectShieldWithConnection(shieldWithConnectionId, isProcessedConnection);
                return true;
            }

            if (shieldWithConnectionPinLocation.AreConnected(EndJunction2.Location, proximityDelta))
            {
                EndJunction2.ConnectShieldWithConnection(shieldWithConnectionId, isProcessedConnection);
                return true;
            }

            return false;
        }

        /// <param name="toFirstEndJunction">True - first end junction, false - second</param>
        protected void ConnectShieldWithConnection(Layer2Id shieldWithConnectionId, bool toFirstEndJunction)
        {
            if (toFirstEndJunction)
            {
                EndJunction1.ConnectShieldWithConnection(shieldWithConnectionId, false);
                EndJunction1.ConnectShieldWithConnection(shieldWithConnectionId, true);
            }
            else
            {
                EndJunction2.ConnectShieldWithConnection(shieldWithConnectionId, false);
                EndJunction2.ConnectShieldWithConnection(shieldWithConnectionId, true);
            }
        }

        public bool DisconnectShieldWithConnection(Layer2Id shieldWithConnectionId)
            => EndJunction1.DisconnectShieldWithConnection(shieldWithConnectionId) || EndJunction2.DisconnectShieldWithConnection(shieldWithConnectionId);

        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectShieldsWithConnection()
            => new List<Layer2Id>(EndJunction1.DisconnectShieldsWithConnection().Concat(EndJunction2.DisconnectShieldsWithConnection()));

        #endregion

        #region -- NoConnects methods --

        /// <summary>
        /// Same end-matching rule as the other end-attached objects.
        /// </summary>
        public bool ConnectNoConnect(Layer2Id noConnectId, Point noConnectLocation, int proximityDelta, bool isProcessedConnection)
        {
            if (noConnectLocation.AreConnected(EndJunction1.Location, proximityDelta))
            {
                EndJunction1.ConnectNoConnect(noConnectId, isProcessedConnection);
                return true;
            }

            if (noConnectLocation.AreConnected(EndJunction2.Location, proximityDelta))
            {
                EndJunction2.ConnectNoConnect(noConnectId, isProcessedConnection);
                return true;
            }

            return false;
        }

        /// <param name="toFirstEndJunction">True - first end junction, false - second</param>
        protected void ConnectNoConnect(Layer2Id noConnectId, bool toFirstEndJunction)
        {
            if (toFirstEndJunction)
            {
                EndJunction1.ConnectNoConnect(noConnectId, false);
                EndJunction1.ConnectNoConnect(noConnectId, true);
            }
            else
            {
                EndJunction2.ConnectNoConnect(noConnectId, false);
                EndJunction2.ConnectNoConnect(noConnectId, true);
            }
        }

        public bool DisconnectNoConnect(Layer2Id noConnectId)
            => EndJunction1.DisconnectNoConnect(noConnectId) || EndJunction2.DisconnectNoConnect(noConnectId);

        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectNoConnects()
            => new List<Layer2Id>(EndJunction1.DisconnectNoConnects().Concat(EndJunction2.DisconnectNoConnects()));

        #endregion

        #region -- WireBreaks methods --

        /// <summary>
        /// Same end-matching rule. No protected overload connects wire breaks to an end directly.
        /// </summary>
        public bool ConnectWireBreak(
            Layer2Id wireBreakId,
            Point wireBreakLocation,
            int proximityDelta,
            bool isProcessedConnection)
        {
            if (wireBreakLocation.AreConnected(EndJunction1.Location, proximityDelta))
            {
                EndJunction1.ConnectWireBreak(wireBreakId, isProcessedConnection);
                return true;
            }

            if (wireBreakLocation.AreConnected(EndJunction2.Location, proximityDelta))
            {
                EndJunction2.ConnectWireBreak(wireBreakId, isProcessedConnection);
                return true;
            }

            return false;
        }

        public bool DisconnectWireBreak(Layer2Id wireBreakId)
            => EndJunction1.DisconnectWireBreak(wireBreakId) || EndJunction2.DisconnectWireBreak(wireBreakId);

        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectWireBreaks()
            => new List<Layer2Id>(EndJunction1.DisconnectWireBreaks().Concat(EndJunction2.DisconnectWireBreaks()));

        #endregion

        /// <summary>
        /// An inline splice is matched when both of its inline ends lie on one segment of the wire,
        /// not against the end junctions. An unprocessed call records the id once. A processed call
        /// promotes the id only if it is already unprocessed and not yet processed. Both calls
        /// return true once the geometry matches, even if no list changed.
        /// </summary>
        public bool ConnectInlineSplice(
                Layer2Id inlineSpliceId,
                Point inlineSpliceInlineEnd1Location,
                Point inlineSpliceInlineEnd2Location,
                int proximityDelta,
                bool isProcessedConnection)
        {
            if (!DoesAnySegmentGoThroughInlineSplice(
                inlineSpliceInlineEnd1Location,
                inlineSpliceInlineEnd2Location,
                proximityDelta))
            {
                return false;
            }

            if (isProcessedConnection)
            {
                // A processed call for an id that was never recorded as unprocessed leaves both
                // lists unchanged.
                if (!_connectedInlineSplicesIds.Contains(inlineSpliceId) && _connectedInlineSplicesIdsUnprocessed.Contains(inlineSpliceId))
                {
                    _connectedInlineSplicesIds.Add(inlineSpliceId);
                }
            }
            else if (!_connectedInlineSplicesIdsUnprocessed.Contains(inlineSpliceId))
            {
                _connectedInlineSplicesIdsUnprocessed.Add(inlineSpliceId);
            }

            return true;
        }

        /// <summary>
        /// Both inline ends must fall within proximityDelta of the same segment. A splice whose
        /// ends sit on two different segments, for example across a bend, is not matched.
        /// </summary>
        private bool DoesAnySegmentGoThroughInlineSplice(
            Point inlineSpliceInlineEnd1Location,
            Point inlineSpliceInlineEnd2Location,
            int proximityDelta)
        {
            foreach (var wireSegment in GetSegments())
            {
                if (wireSegment.Contains(inlineSpliceInlineEnd1Location, proximityDelta)
                    && wireSegment.Contains(inlineSpliceInlineEnd2Location, proximityDelta))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds to both lists at once, with no geometry check and no duplicate check, so calling it
        /// twice for one id stores the id twice in each list.
        /// </summary>
        protected void ConnectInlineSplice(Layer2Id inlineSpliceId)
        {
            _connectedInlineSplicesIds.Add(inlineSpliceId);
            _connectedInlineSplicesIdsUnprocessed.Add(inlineSpliceId);
        }

        /// <summary>
        /// The result comes only from the unprocessed list, which holds every connected id.
        /// List.Remove drops only the first copy of the id.
        /// </summary>
        public bool DisconnectInlineSplice(Layer2Id inlineSpliceId)
        {
            _connectedInlineSplicesIds.Remove(inlineSpliceId);
            return _connectedInlineSplicesIdsUnprocessed.Remove(inlineSpliceId);
        }

        /// <summary>
        /// When nothing is connected, it returns the shared empty list and leaves the fields as
        /// they are; the processed list is then empty too. Otherwise, the old unprocessed list is
        /// handed to the caller and both fields are replaced, so later connects do not change the
        /// returned list.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectInlineSplices()
        {
            if (_connectedInlineSplicesIdsUnprocessed.Count == 0)
            {
                return EmptyConnectedObjectsIds;
            }

            _connectedInlineSplicesIds = new List<Layer2Id>();

            var result = _connectedInlineSplicesIdsUnprocessed;
            _connectedInlineSplicesIdsUnprocessed = new List<Layer2Id>();

            return result;
        }

        #region -- WireLabels methods --

        /// <summary>
        /// Same processed and unprocessed rule as ConnectInlineSplice, but with no geometry test
        /// and no return value.
        /// </summary>
        public void ConnectWireLabel(Layer2Id wireLabelId, bool isProcessedConnection)
        {
            if (isProcessedConnection)
            {
                if (!_connectedWireLabelsIds.Contains(wireLabelId) && _connectedWireLabelsIdsUnprocessed.Contains(wireLabelId))
                {
                    _connectedWireLabelsIds.Add(wireLabelId);
                }
            }
            else if (!_connectedWireLabelsIdsUnprocessed.Contains(wireLabelId))
            {
                _connectedWireLabelsIdsUnprocessed.Add(wireLabelId);
            }
        }

        /// <summary>
        /// Unconditional add to both lists, with no duplicate check, like the protected
        /// ConnectInlineSplice.
        /// </summary>
        protected void ConnectWireLabel(Layer2Id wireLabelId)
        {
            _connectedWireLabelsIds.Add(wireLabelId);
            _connectedWireLabelsIdsUnprocessed.Add(wireLabelId);
        }

        /// <summary>
        /// Removes the id from both lists and reports only whether it was in the unprocessed list.
        /// </summary>
        public bool DisconnectWireLabel(Layer2Id wireLabelId)
        {
            _connectedWireLabelsIds.Remove(wireLabelId);
            return _connectedWireLabelsIdsUnprocessed.Remove(wireLabelId);
        }

        /// <summary>
        /// Hands back the old unprocessed list and replaces both lists with new ones. An empty wire
        /// returns the shared empty list.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectWireLabels()
        {
            if (_connectedWireLabelsIdsUnprocessed.Count == 0)
            {
                return EmptyConnectedObjectsIds;
            }

            _connectedWireLabelsIds = new List<Layer2Id>();
            var result = _connectedWireLabelsIdsUnprocessed;
            _connectedWireLabelsIdsUnprocessed = new List<Layer2Id>();

            return result;
        }

        #endregion

        #region -- Shields methods --

        /// <summary>
        /// Duplicates are ignored, so each shield id appears at most once.
        /// </summary>
        public void ConnectShield(Layer2Id shieldId)
        {
            if (!_connectedShieldsIds.Contains(shieldId))
            {
                _connectedShieldsIds.Add(shieldId);
            }
        }

        public bool DisconnectShield(Layer2Id shieldId)
            => _connectedShieldsIds.Remove(shieldId);

        /// <summary>
        /// Returns the shared empty list when there are no shields. Otherwise, the caller gets the
        /// old list instance and the wire starts a fresh one.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectShields()
        {
            if (_connectedShieldsIds.Count == 0)
            {
                return EmptyConnectedObjectsIds;
            }

            var result = _connectedShieldsIds;
            _connectedShieldsIds = new List<Layer2Id>();

            return result;
        }

        #endregion

        #region -- Twists methods --

        /// <summary>
        /// Same de-duplicating add as ConnectShield.
        /// </summary>
        public void ConnectTwist(Layer2Id twistId)
        {
            if (!_connectedTwistsIds.Contains(twistId))
            {
                _connectedTwistsIds.Add(twistId);
            }
        }

        public bool DisconnectTwist(Layer2Id twistId)
            => _connectedTwistsIds.Remove(twistId);

        /// <summary>
        /// Same hand-over rule as DisconnectShields.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectTwists()
        {
            if (_connectedTwistsIds.Count == 0)
            {
                return EmptyConnectedObjectsIds;
            }

            var result = _connectedTwistsIds;
            _connectedTwistsIds = new List<Layer2Id>();

            return result;
        }

        #endregion

        #region -- Cables methods --

        /// <summary>
        /// Same de-duplicating add as ConnectShield.
        /// </summary>
        public void ConnectCable(Layer2Id cableId)
        {
            if (!_connectedCablesIds.Contains(cableId))
            {
                _connectedCablesIds.Add(cableId);
            }
        }

        public bool DisconnectCable(Layer2Id cableId)
            => _connectedCablesIds.Remove(cableId);

        /// <summary>
        /// Same hand-over rule as DisconnectShields.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Layer2Id> DisconnectCables()
        {
            if (_connectedCablesIds.Count == 0)
            {
                return EmptyConnectedObjectsIds;
            }

            var result = _connectedCablesIds;
            _connectedCablesIds = new List<Layer2Id>();

            return result;
        }

        #endregion

        #region -- IHarnessPartialWire Members --

        /// <summary>
        /// Explicit implementation that forwards to the GetUniqueId inherited by this class.
        /// </summary>
        string SCHInterfaces.IHarnessPartialWire.GetUniqueId()
        {
            return GetUniqueId();
        }

        public string GetComment()
        {
            return Comment;
        }

        /// <summary>
        /// The part id is the design item id read from the data object.
        /// </summary>
        public string GetPartId()
        {
            return DesignItemId;
        }

        /// <summary>
        /// False when the design item id is null or empty.
        /// </summary>
        public bool HasPartId()
        {
            return !string.IsNullOrEmpty(DesignItemId);
        }

        /// <summary>
        /// Two wires count as the same part when all these values match. Colours are compared as
        /// stored on the data objects, not as the uint.MaxValue-adjusted properties of this class.
        /// The comment is compared case-sensitively, and ids and the library name
        /// case-insensitively. Any other implementation of the interface is never equal.
        /// </summary>
        public bool ComparePart(SCHInterfaces.IHarnessPartialWire other)
        {
            if (other is not HarnessWire harnessWireOther)
            {
                return false;
            }

            return Color == harnessWireOther.Color
                && DataObject.BorderColor == harnessWireOther.DataObject.BorderColor
                && DataObject.SecondaryColor == harnessWireOther.DataObject.SecondaryColor
                && DataObject.TertiaryColor == harnessWireOther.DataObject.TertiaryColor
                && Comment.Equals(harnessWireOther.Comment)
                && DesignItemId.EqualsIgnoreCase(harnessWireOther.DesignItemId)
                && VaultGUID.EqualsIgnoreCase(harnessWireOther.VaultGUID)
                && ItemGUID.EqualsIgnoreCase(harnessWireOther.ItemGUID)
                && RevisionGUID.EqualsIgnoreCase(harnessWireOther.RevisionGUID)
                && SourceLibraryFullName.EqualsIgnoreCase(harnessWireOther.SourceLibraryFullName);
        }

        /// <summary>
        /// First requires ComparePart to pass. Then it reads the parameters from the data object
        /// rather than from the Parameters list and compares them with mergedParameters.
        /// </summary>
        public bool ComparePartFull(SCHInterfaces.IHarnessPartialWire other, Dictionary<string, string> mergedParameters)
        {
            if (!ComparePart(other))
                return false;

            if (other is not HarnessWire)
                return false;
            // Keys are case-insensitive. ToDictionary throws ArgumentException if two parameters
            // share a name that differs only in case.
            var parameters = DataObject.GetObjects<SchDataParameter>().ToDictionary(
                p => p.GetName(),
                p => p.GetText(),
                StringComparer.OrdinalIgnoreCase);

            // Counts must match. For example, three parameters on the wire against two merged
            // entries returns false at once.
            if (parameters.Count != mergedParameters.Count)
                return false;

            // Only names found in mergedParameters are compared, and values must match exactly. A
            // name missing from mergedParameters does not by itself make the result false, because
            // only the count check above covers that case.
            bool equal = true;
            foreach (var p in parameters)
            {
                if (mergedParameters.TryGetValue(p.Key, out var mv))
                {
                    if (!string.Equals(p.Value, mv))
                    {
                        equal = false;
                    }
                }
            }

            return equal;
        }

        /// <summary>
        /// Counts and indexes into the same list as HarnessParameters, so an index must be below
        /// this count.
        /// </summary>
        public int GetParameterCount()
        {
            return HarnessParameters.Count;
        }

        public string GetParameterName(int index)
        {
            return HarnessParameters[index].Name;
        }

        public string GetParameterValue(int index)
        {
            return HarnessParameters[index].Value;
        }

        public uint GetPrimaryColor()
        {
            return Color;
        }

        /// <summary>
        /// Returns uint.MaxValue when the wire has no "Secondary Color" parameter.
        /// </summary>
        public uint GetSecondryColor()
        {
            return SecondaryColor;
        }

        public uint GetTertiaryColor()
        {
            // Returns uint.MaxValue when the wire has no "Tertiary Color" parameter.
            return TertiaryColor;
        }

        public uint GetBorderColor()
        {
            // Returns uint.MaxValue when the wire has no "Border" parameter.
            return BorderColor;
        }

        #endregion -- IHarnessPartialWire Members --
    }
}
