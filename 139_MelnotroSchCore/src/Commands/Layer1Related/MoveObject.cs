/*
 * Moves a canvas object by dx and dy. The base class resolves the object directly by id or through
 * its owner.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Commands.Layer1Related;

public class MoveObject : CanvasObjectCommand
{
	private readonly int dx;
	private readonly int dy;

	public MoveObject(Layer2Id objectId, Layer2Id ownerId, int dx, int dy) : base(objectId, ownerId)
	{
		this.dx = dx;
		this.dy = dy;
	}

	protected override void Execute(ICanvasObject canvasObject)
	{
		canvasObject.MoveBy(dx, dy);
	}
}
