/*
 * Attaches a connector to a harness connection point at two levels. The point's data object first
 * gets a connector keyed by the string form of ConnectorId, then a design-side connector wrapping
 * that data connector is assigned to the point. If the id does not resolve to a connection point,
 * nothing changes.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public sealed class AssignHarnessConnectionPointConnectorCommand : EditObjectCommand
{
    private Layer2Id ConnectorId { get; }

    public AssignHarnessConnectionPointConnectorCommand(Layer2Id connectionPointId, Layer2Id connectorId)
        : base(connectionPointId)
    {
        ConnectorId = connectorId;
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(CoreCanvasObjectId) is not Design.HarnessConnectionPoint connectionPoint)
        {
            return;
        }

        Sch.Interfaces.Objects.Harness.ISchDataHarnessLayoutConnectionPointConnector dataConnector =
            connectionPoint.DataObject.AddConnector(ConnectorId.ToString(), true);

        Design.HarnessConnectionPointConnector connector = new(ConnectorId, dataConnector);
        connectionPoint.AssignConnector(connector);
    }
}
