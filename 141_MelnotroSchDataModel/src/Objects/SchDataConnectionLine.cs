/*
 * Defines a connection line that behaves exactly like SchDataLine, except that SetDefault replaces
 * the base colour with the fixed value 255 once the base defaults have been applied.
 */
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataConnectionLine : SchDataLine, ISchDataConnectionLine, ISchDataLine, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
		public SchDataConnectionLine(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId)
			: base(owner, objectId)
		{
		}

		public override void SetDefault(Rt_Schematic.TUnitSystem argUnit)
		{
			base.SetDefault(argUnit);
			SetColor(255u);
		}
}
