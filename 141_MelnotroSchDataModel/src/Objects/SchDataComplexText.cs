/*
 * Stores the extra state of a text label on top of SchDataLabel: an auto-position flag, a hidden
 * flag and horizontal and vertical anchors. A new instance starts with "*" as both its text and
 * its formula text. SetDefault runs the base defaults first and then sets its own values.
 * CopyFieldsTo runs the base copy and then sends the four fields to the target.
 */
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using TObjectId = Rt_Schematic.TObjectId;
using TUnitSystem = Rt_Schematic.TUnitSystem;


namespace Melnotro.Sch.DataModel.Objects;

public class SchDataComplexText : SchDataLabel, ISchDataComplexText, ISchDataLabel, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
		/// <summary>
		/// Holds the same "*" that the constructor and SetDefault pass as literals.
		/// </summary>
		private const string DefaultText = "*";

		private bool autoPosition;

		private bool isHidden;

		private Rt_Schematic.TTextHorzAnchor textHorzAnchor;

		private Rt_Schematic.TTextVertAnchor textVertAnchor;

		public SchDataComplexText(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId)
			: base(owner, objectId)
		{
			SetText("*");
			SetFormulaText("*");
		}

		public void SetAutoPosition(bool argValue)
		{
			autoPosition = argValue;
		}

		public void SetIsHidden(bool argValue)
		{
			isHidden = argValue;
		}

		public void SetTextHorzAnchor(Rt_Schematic.TTextHorzAnchor argValue)
		{
			textHorzAnchor = argValue;
		}

		public void SetTextVertAnchor(Rt_Schematic.TTextVertAnchor argValue)
		{
			textVertAnchor = argValue;
		}

		public bool GetAutoPosition()
		{
			return autoPosition;
		}

		public bool GetIsHidden()
		{
			return isHidden;
		}

		public Rt_Schematic.TTextHorzAnchor GetTextHorzAnchor()
		{
			return textHorzAnchor;
		}

		public Rt_Schematic.TTextVertAnchor GetTextVertAnchor()
		{
			return textVertAnchor;
		}

		public override void CopyFieldsTo(ISchDataObject argDataObject)
		{
			base.CopyFieldsTo(argDataObject);
			// A target that is not an ISchDataComplexText receives only the fields copied by the
			// base class.
			ISchDataComplexText obj = argDataObject as ISchDataComplexText;
			if (obj != null)
			{
				obj.SetAutoPosition(autoPosition);
				obj.SetIsHidden(isHidden);
				obj.SetTextHorzAnchor(textHorzAnchor);
				obj.SetTextVertAnchor(textVertAnchor);
			}
		}

		public override void SetDefault(Rt_Schematic.TUnitSystem argUnit)
		{
			base.SetDefault(argUnit);
			// Defaults are visible, auto-positioned and anchored left and top.
			isHidden = false;
			autoPosition = true;
			textHorzAnchor = Rt_Schematic.TTextHorzAnchor.eHorzAnchorLeft;
			textVertAnchor = Rt_Schematic.TTextVertAnchor.eVertAnchorTop;
			// Only the text goes back to "*"; the formula text keeps whatever it held.
			SetText("*");
		}
}
