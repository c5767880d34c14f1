/*
 * Room adapter linked to a component class. The constructor fixes its bounding box and layer. The
 * room name and scope expression are set afterwards through setters. A PCB primitive handle can be
 * attached later and is reported through DM_PcbHandle.
 */
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class RoomAdapter : BaseAdapter, IDDMRoom
{
    private readonly ComponentClassAdapter ownerComponentClass;
	private readonly IDocument ownerDocument;
    private readonly TV6_Layer layer;

    // Predefined bounding box coordinates
    private readonly int lx;
    private readonly int ly;
    private readonly int hx;
    private readonly int hy;
    private string? roomName;
    private string? scope1Expression;
    private IPCB_Primitive? pcbRoomHandle;

    public RoomAdapter(Layer3Id id, ComponentClassAdapter ownerComponentClass, IDocument ownerDocument) : base(id)
    {
        this.ownerComponentClass = ownerComponentClass;
        this.ownerDocument = ownerDocument;

        this.lx = 0;
        this.ly = 0;
        this.hx = 20000000;
        this.hy = 10000000;
        this.layer = TV6_Layer.eTopLayer;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eRoom;

    public void SetRoomName(string? roomName) => this.roomName = roomName;

    public void SetScope1Expression(string? expression) => this.scope1Expression = expression;

    #region IRoom implementation

    /// <summary>
    /// Optional parts are added only when non-empty. For example, name "Power" with no scope gives
    /// "Room Power " followed by the layer string looked up in cLayerStrings.
    /// </summary>
    public override string DM_LongDescriptorString() =>
        $"Room" +
        $"{(string.IsNullOrEmpty(this.roomName) ? string.Empty : $" {this.roomName}")}" +
        $"{(string.IsNullOrEmpty(this.scope1Expression) ? string.Empty : $" (Scope={this.scope1Expression})")}" +
        $" {RT_PCB.Consts.cLayerStrings[this.layer]}";

    public override IDocument DM_OwnerDocument() => this.ownerDocument;
    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdRoom;

    public int DM_LX() => this.lx;
    public int DM_LY() => this.ly;
    public int DM_HX() => this.hx;
    public int DM_HY() => this.hy;
    public string? DM_RoomName() => this.roomName;
    public string? DM_Scope1Expression() => this.scope1Expression;
    public int DM_Layer() => (int)this.layer;
    /// <summary>
    /// An argument that is not an IPCB_Primitive, including null, leaves the stored handle null.
    /// </summary>
    public void DM_SetRoomPCBHandle(object argPCBRoomHandle) => this.pcbRoomHandle = argPCBRoomHandle as IPCB_Primitive;

    /// <summary>
    /// Passes null to UDMUtils.GetValueToReturn when no handle has been attached.
    /// </summary>
    public override string DM_PcbHandle() => UDMUtils.GetValueToReturn(this.pcbRoomHandle?.GetState_Handle());

    #endregion IRoom implementation

    /// <summary>
    /// Reports whether a component class was passed to the constructor.
    /// </summary>
    public bool HasComponentClass() => this.ownerComponentClass != null;
    public string? GetComponentClassId() => this.ownerComponentClass?.Name;

    IComponentClass IRoom.ComponentClass() => this.ownerComponentClass;
}
