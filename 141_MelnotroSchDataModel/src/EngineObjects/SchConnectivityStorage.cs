/*
 * Abstract base for connectivity-storage objects that adds no members and only passes its data
 * object to the basic container base.
 */
using Melnotro.Sch.DataModel.Objects;
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects;

public abstract class SchConnectivityStorage : SchBasicContainer, ISchConnectivityStorage, SCHInterfaces.IBasicContainer, ISch_ConnectivityStorage, ISch_BasicContainer
{
	protected SchConnectivityStorage(SchDataConnectivityStorage dataObject)
		: base(dataObject)
	{
	}
}
