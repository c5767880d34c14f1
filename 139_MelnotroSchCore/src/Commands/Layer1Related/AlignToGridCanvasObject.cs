/*
 * Snaps a canvas object to a grid of the given size. The base class finds the object directly or
 * through its owner.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Commands.Layer1Related;

public class AlignToGridCanvasObject : CanvasObjectCommand
{
	private readonly int gridSize;

	public AlignToGridCanvasObject(Layer2Id objectId, Layer2Id ownerId, int gridSize) : base(objectId, ownerId)
	{
		this.gridSize = gridSize;
	}

	protected override void Execute(ICanvasObject canvasObject)
	{
		canvasObject.AlignToGrid(gridSize);
	}
}
