/*
 * Reverses the assign command. The connector is removed from the connection point's data object by
 * the same string key used when it was added, then excluded on the design side. Ids that are not
 * connection points are ignored.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public sealed class ExcludeHarnessConnectionPointConnectorCommand : EditObjectCommand
{
    private Layer2Id ConnectorId { get; }

    public ExcludeHarnessConnectionPointConnectorCommand(Layer2Id connectionPointId, Layer2Id connectorId)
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

        connectionPoint.DataObject.RemoveConnector(ConnectorId.ToString());
        connectionPoint.ExcludeConnector(ConnectorId);
    }
}
