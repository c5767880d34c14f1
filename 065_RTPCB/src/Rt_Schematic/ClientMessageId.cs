namespace Rt_Schematic;

/// <summary>
/// Robot messages a harness document's command manager sends after it wrote its changes: the host
/// updates the document and refreshes the server representations. Numbered after the robot
/// modify messages (TRobotModifyMessages).
/// </summary>
public enum ClientMessageId : ushort
{
	eForceDocumentUpdateMessage = 15,
	eRefreshServerRepresentationsMessage = 16
}
