/*
 * Adds a corner location to the polygon data object, with a getter and setter, and carries it
 * along when the fields are copied to another object.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
	public class SchDataStraightPolygon : SchDataPolygon, ISchDataStraightPolygon
	{
		private TLocation corner = default(TLocation);

		public SchDataStraightPolygon(ISch_BasicContainer owner, TObjectId objectId)
			: base(owner, objectId)
		{
		}

		public TLocation GetCorner()
		{
			return corner;
		}

		public void SetCorner(TLocation value)
		{
			corner = value;
		}

		public override void CopyFieldsTo(ISchDataObject argDataObject)
		{
			base.CopyFieldsTo(argDataObject);
			(argDataObject as ISchDataStraightPolygon)?.SetCorner(corner);
		}

	}
}
