/*
 * A sheet symbol whose defaults differ from the base only in a fixed area colour, applied after
 * the base defaults.
 */
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataHighLevelCodeSymbol : SchDataSheetSymbol, ISchDataHighLevelCodeSymbol
{
	public SchDataHighLevelCodeSymbol(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
	}

	public override void SetDefault(TUnitSystem argUnit)
	{
		base.SetDefault(argUnit);
		SetAreaColor(16766637u);
	}
}
