/*
 * An implementation list is a graphical object that starts with owner part 0 and save index 0. Its
 * empty UpdateOwner keeps it from taking an owner from the list.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataImplementationList : SchDataGraphicalObject, ISchDataImplementationList
{
	public SchDataImplementationList(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
		SetOwnerPartId(0);
		SetIndexInSheetForSave(0);
	}

	public override void UpdateOwner(ISchDataObjectList argList)
	{
	}
}
