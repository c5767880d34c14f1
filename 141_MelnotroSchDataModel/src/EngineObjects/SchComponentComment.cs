/*
 * Parameter subtype for a component comment. Create casts the interface to the concrete data
 * object, wraps it and runs Init before returning.
 */
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects;

public class SchComponentComment : SchParameter
{
	protected SchComponentComment(SchDataParameter dataObject)
		: base(dataObject)
	{
	}

	public static SchComponentComment Create(Melnotro.Sch.Interfaces.Objects.ISchDataParameter dataObject)
	{
		SchComponentComment schComponentComment = new SchComponentComment((SchDataParameter)dataObject);
		schComponentComment.Init();
		return schComponentComment;
	}

	protected override SchBasicContainer CreateInstance(object dataObject)
	{
		return Create(dataObject as SchDataParameter);
	}

	public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
	{
		base.SetState_Default(unit, isNewObject, byDataObject);
		// Only objects not being defaulted from a data object get the fixed color, so a color the
		// data object already holds is left alone.
		if (!byDataObject)
		{
			SetState_Color(8388608u);
		}
	}
}
