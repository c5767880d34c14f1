/*
 * A label with no added state or behaviour. It is a distinct type that implements
 * ISchDataHyperlink.
 */
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataHyperlink : SchDataLabel, ISchDataHyperlink, ISchDataLabel, ISchDataGraphicalObject, ISchDataContainer, RT_SchDataModel.ISchDataObject
{
	public SchDataHyperlink(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
	}
}
