/*
 * Links a blanket and a part in both directions. It returns without change if either id does not
 * resolve to a blanket or a part.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity;

public class BlanketPartConnect : ConnectObjects
{
	private readonly Layer2Id blanketId;
	private readonly Layer2Id partId;

	public BlanketPartConnect(Layer2Id blanketId, Layer2Id partId)
	{
		this.blanketId = blanketId;
		this.partId = partId;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var blanketObj = editHandler.GetObject(blanketId);
		var blanket = blanketObj as Design.Blanket;
		if (blanket == null)
		{
			return;
		}

		var partObj = editHandler.GetObject(partId);
		var part = partObj as Design.Part;
		if (part == null)
		{
			return;
		}

		// Each side records the other's id, so the link can be read from either object.
		blanket.ConnectPart(partId);
		part.ConnectBlanket(blanketId);
	}
}
