/*
 * Base for commands that act on one canvas object. Execute resolves the object by id and passes it
 * to the subclass's abstract Execute overload.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Commands.Layer1Related;

public abstract class CanvasObjectCommand : Editor.Command, ILayer1Command
{
	private readonly Layer2Id objectId;
	private readonly Layer2Id ownerId;

	protected CanvasObjectCommand(Layer2Id objectId, Layer2Id ownerId)
	{
		this.objectId = objectId;
		this.ownerId = ownerId;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var schemPointer = editHandler.GetObject(objectId);
		if (schemPointer is ICanvasObject co)
		{
			Execute(co);
		}
		else if (schemPointer == null && ownerId != Layer2Id.Empty)
		{
			if (editHandler.GetObject(ownerId) is IFieldObjectsContainer ownerInterface)
			{
				ICanvasObject? canvasObject = ownerInterface.GetFieldObject(objectId);
				if (canvasObject != null)
				{
					Execute(canvasObject);
				}
			}
		}
	}

	protected abstract void Execute(ICanvasObject canvasObject);
}
