/*
 * Wraps a harness cable's schematic data object as a placeable design object, and keeps an
 * editable list of the IDs of the wires attached to it. The constructor reads designator, texts,
 * corner, library identity and parameters from the data object once and stores them as read-only
 * values. After that, only the wire list changes, through ConnectWire, DisconnectWire and
 * DisconnectWires. The copy constructor gives each copy its own wire list and its own parameters.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Har.WiringDiagram.Design
{
    /// <summary>
    /// Inherits from <see cref="PlaceableObject"/> and implements <see cref="IHarnessCable"/> and <see cref="IHarnessVaultItem"/> and <see cref="IDesignatorOwner"/>
    /// </summary>
    public sealed class HarnessCable : PlaceableObject, IHarnessCable, IHarnessVaultItem, IDesignatorOwner
    {
        /// <summary>
        /// Stays null until BoundingBox is first read, then holds the cached box.
        /// </summary>
        private Box2? boundingBox = null;
        /// <summary>
        /// Holds no duplicates because ConnectWire checks before adding. DisconnectWires replaces
        /// the whole list rather than clearing it.
        /// </summary>
        private List<Layer2Id> connectedWiresIds;

        /// <inheritdoc />
        public ISchDataHarnessCable? DataObject => base.DataObject as ISchDataHarnessCable;
        /// <inheritdoc />
        public string Designator { get; }

        /// <inheritdoc />
        public Point DesignatorLocation { get; }

        /// <inheritdoc />
        public string Comment { get; }

        /// <inheritdoc />
        public string Description { get; }

        /// <inheritdoc />
        public string DesignItemId { get; }

        /// <inheritdoc />
        public string VaultGUID { get; }

        /// <inheritdoc />
        public string ItemGUID { get; }

        /// <inheritdoc />
        public string RevisionGUID { get; }

        /// <inheritdoc />
        public string SourceLibraryName { get; }

        /// <inheritdoc />
        public RT_Workspace.TComponentKind ComponentKind { get; }

        /// <inheritdoc />
        public Point Corner { get; }

        /// <inheritdoc />
        public Box2 BoundingBox => boundingBox ??= new Box2(Location.X, Location.Y, Corner.X, Corner.Y);

        /// <inheritdoc />
        public IReadOnlyList<Layer2Id> ConnectedWiresIds => connectedWiresIds;

        /// <inheritdoc />
        public IReadOnlyList<Melnotro.Har.Base.Design.HarnessParameter> Parameters { get; }
        /// <inheritdoc/>
        public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;
        /// <summary>
        /// For example, the output reads "HarnessCable W1 (10,20)x(50,5) (id)", with Location and
        /// Corner as the two opposite points.
        /// </summary>
        protected override string DebuggerDisplay => $"HarnessCable {Designator} {Location}x{Corner} ({Id})";

        public HarnessCable(Layer2Id id, ISchDataHarnessCable dataObject) : base(id, dataObject)
        {
            // A missing designator text becomes an empty string, so Designator and DebuggerDisplay
            // never see null text.
            Designator = dataObject.GetDesignator().GetText() ?? string.Empty;
            DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();

            Comment = dataObject.GetComment().GetText() ?? string.Empty;

            Description = dataObject.GetDescription().GetText() ?? string.Empty;

            Corner = dataObject.GetCorner().ToPoint();

            // These five values are read only when the data object also implements
            // ISchDataHarnessLibraryConnectivity. Otherwise the null-conditional leaves each of
            // them null.
            VaultGUID = (DataObject as ISchDataHarnessLibraryConnectivity)?.GetVaultGUID().ToLayer2String();
            ItemGUID = (DataObject as ISchDataHarnessLibraryConnectivity)?.GetItemGUID().ToLayer2String();
            RevisionGUID = (DataObject as ISchDataHarnessLibraryConnectivity)?.GetRevisionGUID().ToLayer2String();
            DesignItemId = (DataObject as ISchDataHarnessLibraryConnectivity)?.GetDesignItemId().ToLayer2String();
            SourceLibraryName = (DataObject as ISchDataHarnessLibraryConnectivity)?.GetSourceLibraryName().ToLayer2String();
            ComponentKind = DataObject.GetComponentKind();
            connectedWiresIds = new List<Layer2Id>();
            // Each parameter is built with this cable as its owner, so it is created after the
            // other fields are set.
            Parameters = Layer1Utils.CollectParameters(DataObject, (id1, dataParameter) => new Melnotro.Har.Base.Design.HarnessParameter(id1, dataParameter, this)).ToList();
        }

        public HarnessCable(HarnessCable harnessCable) : base(harnessCable)
        {
            Designator = harnessCable.Designator;
            DesignatorLocation = harnessCable.DesignatorLocation;
            Comment = harnessCable.Comment;
            Description = harnessCable.Description;
            Corner = harnessCable.Corner;
            VaultGUID = harnessCable.VaultGUID;
            ItemGUID = harnessCable.ItemGUID;
            RevisionGUID = harnessCable.RevisionGUID;
            DesignItemId = harnessCable.DesignItemId;
            SourceLibraryName = harnessCable.SourceLibraryName;
            ComponentKind = harnessCable.ComponentKind;
            // The collection expression copies the IDs into a new list, so connecting or
            // disconnecting wires on the copy leaves the source cable unchanged.
            connectedWiresIds = [.. harnessCable.connectedWiresIds];
            // The parameters are rebuilt with the copy as their owner rather than being shared
            // with the source cable.
            Parameters = harnessCable.Parameters.Select(parameter => new Melnotro.Har.Base.Design.HarnessParameter(parameter, this)).ToList();
        }

        /// <inheritdoc />
        public override void Accept(IObjectVisitor visitor)
        {
            (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
        }

        /// <summary>
        /// Append the specified <paramref name="wireId"/> to <see cref="ConnectedWiresIds"/>
        /// </summary>
        /// <param name="wireId"></param>
        public void ConnectWire(Layer2Id wireId)
        {
            // The linear Contains check makes a repeated connect of the same wire a no-op.
            if (!connectedWiresIds.Contains(wireId))
            {
                connectedWiresIds.Add(wireId);
            }
        }

        /// <summary>
        /// Remove the specified <paramref name="wireId"/> from <see cref="ConnectedWiresIds"/>
        /// </summary>
        /// <param name="wireId"></param>
        /// <returns></returns>
        public bool DisconnectWire(Layer2Id wireId)
        {
            // Returns false when the wire was not connected. Since duplicates are never added, one
            // call fully detaches a wire.
            return connectedWiresIds.Remove(wireId);
        }

        /// <summary>
        /// Clear the list of <see cref="ConnectedWiresIds"/> and return the list of disconnected elements.
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<Layer2Id> DisconnectWires()
        {
            // With no wires, the shared empty list is returned and the field is left as it is.
            if (connectedWiresIds.Count == 0)
            {
                return EmptyConnectedObjectsIds;
            }

            else
            {
                // The caller receives the old list instance itself. The field then points to a
                // fresh list, so later connects do not show up in the returned result.
                var res = connectedWiresIds;
                connectedWiresIds = new List<Layer2Id>();
                return res;
            }
        }
    }
}
