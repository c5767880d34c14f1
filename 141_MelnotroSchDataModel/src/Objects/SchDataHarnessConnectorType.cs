/*
 * When this label has no owner container and the list resolves its owner to a harness connector,
 * it destroys that connector's current type handle, installs itself as the type, and then
 * re-points the connector's field objects' owners.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataHarnessConnectorType : SchDataComplexText, ISchDataHarnessConnectorType
{
	public SchDataHarnessConnectorType(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
	}

	public override void UpdateOwner(ISchDataObjectList argList)
	{
		if (GetOwnerContainer() == null && GetOwnerFromList(argList) is ISchDataHarnessConnector schDataHarnessConnector)
		{
			schDataHarnessConnector.GetConnectorType()?.DestroyHandle();
			schDataHarnessConnector.SetConnectorType(this);
			schDataHarnessConnector.SetOwnerContainerForFieldObjects();
		}
	}
}
