/*
 * Links a blanket and a directive object in both directions through the edit handler. Nothing
 * changes unless both ids resolve to the expected types.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity;

public class BlanketDirectiveObjectConnect : ConnectObjects
{
	private readonly Layer2Id blanketId;
	private readonly Layer2Id directiveObjectId;

	public BlanketDirectiveObjectConnect(Layer2Id blanketId, Layer2Id directiveObjectId)
	{
		this.blanketId = blanketId;
		this.directiveObjectId = directiveObjectId;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var blanketObj = editHandler.GetObject(blanketId);
		var blanket = blanketObj as Design.Blanket;
		if (blanket == null)
		{
			return;
		}

		var directiveObject = editHandler.GetObject(directiveObjectId);
		// A missing object, or one of another type, ends the command before the blanket is
		// touched.
		var notSupporedDiretiveObject = directiveObject as Design.DirectiveObject;
		if (notSupporedDiretiveObject == null)
		{
			return;
		}

		// Each side records the other's id: the blanket stores the resolved object's Id, and the
		// back link uses the stored blanketId.
		blanket.ConnectDirectiveObject(notSupporedDiretiveObject.Id);
		notSupporedDiretiveObject.ConnectBlanket(blanketId);
	}
}
