/*
 * Rotates a canvas object in 90-degree steps around a center point, with the object resolved
 * through the base class.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Commands.Layer1Related;

public class RotateObject : CanvasObjectCommand
{
	private readonly Point centerPoint;
	private readonly TRotationBy90 rotation;

	public RotateObject(Layer2Id objectId, Layer2Id ownerId, Point centerPoint, TRotationBy90 rotation) : base(objectId,
		ownerId)
	{
		this.centerPoint = centerPoint;
		this.rotation = rotation;
	}

	protected override void Execute(ICanvasObject canvasObject)
	{
		// Basic entries are skipped: the command returns for them without rotating.
		if (canvasObject is Core.Design.BasicEntry)
		{
			return;
		}

		canvasObject.Rotate(centerPoint, rotation);
	}
}
