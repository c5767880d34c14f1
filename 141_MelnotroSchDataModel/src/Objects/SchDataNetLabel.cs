/*
 * A net label data object: its displayed orientation is always its stored orientation, and its
 * defaults apply the label base defaults and then a fixed text, font and the net label color from
 * the color preferences.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
	public class SchDataNetLabel : SchDataLabel, ISchDataNetLabel, ISchDataLabel, ISchDataGraphicalObject, ISchDataContainer, RT_SchDataModel.ISchDataObject
	{
		private const int DefaultFontId = 1;

		private const string DefaultText = "NetLabel1";

		public SchDataNetLabel(ISch_BasicContainer owner, TObjectId objectId)
			: base(owner, objectId)
		{
		}

		/// <summary>
		/// argDisplayAsRotated is ignored, so the displayed orientation never differs from
		/// GetOrientation.
		/// </summary>
		public override TRotationBy90 GetDisplayOrientation(bool argDisplayAsRotated)
		{
			return GetOrientation();
		}

		public override void SetDefault(TUnitSystem argUnit)
		{
			base.SetDefault(argUnit);
			SetText("NetLabel1");
			SetFontID(1);
			SetColor(SchDataColorPreferences.Instance.GetNetLabel());
		}
	}
}
