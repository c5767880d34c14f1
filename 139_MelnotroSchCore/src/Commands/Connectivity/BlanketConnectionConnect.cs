/*
 * Links a blanket and a connection in both directions, looking up both ids through the edit
 * handler first.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity;

public class BlanketConnectionConnect : ConnectObjects
{
	private readonly Layer2Id blanketId;
	private readonly Layer2Id connectionId;

	public BlanketConnectionConnect(Layer2Id blanketId, Layer2Id connectionId)
	{
		this.blanketId = blanketId;
		this.connectionId = connectionId;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var blanketObj = editHandler.GetObject(blanketId);
		var blanket = blanketObj as Design.Blanket;
		// If either id does not resolve to the expected type, the command returns before any
		// change, so neither side is left half-linked.
		if (blanket == null)
		{
			return;
		}

		var connectionObj = editHandler.GetObject(connectionId);
		var connection = connectionObj as Design.Connection;
		if (connection == null)
		{
			return;
		}

		blanket.ConnectConnection(connection.Id);
		connection.ConnectBlanket(blanketId);
	}
}
