/*
 * After the base defaults, both the entry colour and its text colour take the harness-entry
 * preference colour.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataHarnessEntry : SchDataBasicEntry, ISchDataHarnessEntry
{
	public SchDataHarnessEntry(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
	}

	public override void SetDefault(TUnitSystem argUnit)
	{
		base.SetDefault(argUnit);
		SetColor(SchDataColorPreferences.Instance.GetHarnessEntry());
		SetTextColor(SchDataColorPreferences.Instance.GetHarnessEntry());
	}
}
