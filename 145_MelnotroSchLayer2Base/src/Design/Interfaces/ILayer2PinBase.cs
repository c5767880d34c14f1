/*
 * A pin on a part that has a side orientation and a reference to its owning part, and that can
 * attach, report or drop a connection id.
 */
using Melnotro.Sch.Base.Geometry;
using Rt_Schematic;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2PinBase : ILayer2CoreCanvasObject
{
    Layer2Id Id { get; }
    TLeftRightSide Orientation { get; }
    ILayer2PartBase Layer2OwnerObject { get; }
    Layer2Id Disconnect();
    void ConnectConnection(Layer2Id connectionId);
    bool HasConnection();
    Layer2Id GetConnectionId();
}
