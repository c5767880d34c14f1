/*
 * Mirrors a canvas object about the given axis point. The object is found by the base class,
 * either directly or as a field of its owner.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Commands.Layer1Related;

public class MirrorObject : CanvasObjectCommand
{
	private readonly Point axis;

	public MirrorObject(Layer2Id objectId, Layer2Id ownerId, Point axis) : base(objectId, ownerId)
	{
		this.axis = axis;
	}

	protected override void Execute(ICanvasObject canvasObject)
	{
		canvasObject.Mirror(axis);
	}
}
