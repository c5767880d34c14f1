/*
 * A predefined length parameter that stores its value in internal units but shows and accepts it
 * in the owner document's units. Harness documents convert through their length unit, and other
 * documents through their coordinate unit system. When there is no owner, or the text does not
 * convert, the text passes through unchanged. The name is swapped to "LengthParameter" before
 * export and set back to "Length" afterwards.
 */
using Melnotro.Sch.DataModel.Builders;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
	public class SchHarnessParameterLength : SchParameter
	{
		protected SchHarnessParameterLength(SchDataParameter dataObject) : base(dataObject)
		{
		}

		public static SchHarnessParameterLength Create(SchDataParameter dataObject)
		{
			var primitive = new SchHarnessParameterLength(dataObject);
			primitive.Init();
			return primitive;
		}

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataParameter);
        }

        public override bool IsPredefinedParameter()
        {
            return true;
        }

		public override string GetState_Text()
		{
			// We need to perform conversion - parameter data still stores data in internal units, but GetText() returns a string
			string text = DataObject.GetText();
			var ownerDocument = GetOwnerDocumentExt();
			if (ownerDocument == null)
			{
				return text;
			}

			// Only text that parses as a long, using the current culture, is converted. Any other
			// stored text is returned exactly as it is.
			if (long.TryParse(text, out var lengthInternal))
			{
				if (ownerDocument is ISch_HarnessDocument harnessDocument)
				{
					var state_LengthUnit = harnessDocument.GetState_LengthUnit();
					text = Edp.Classes.Utils.HarnessUnitConverter.InternalToHarnessUnitString(lengthInternal, state_LengthUnit);
				}
				else
				{
					var state_UnitSystem = ownerDocument.GetState_UnitSystem();
					text = UnitConverter.CoordUnitToString(lengthInternal, state_UnitSystem);
				}
			}

			return text;
		}

		public override void SetState_Text(string text)
		{
			// Without an owner document no unit is known, so the text is stored as typed.
			var ownerDocument = GetOwnerDocumentExt();
			if (ownerDocument == null)
			{
				DataObject.SetText(text);
				return;
			}

			TUnitSystem unitSystem = ownerDocument.GetState_UnitSystem();
			if (ownerDocument is ISch_HarnessDocument harnessDocument)
			{
				var lengthUnit = harnessDocument.GetState_LengthUnit();
				// If the text cannot be parsed in the harness length unit, the original string is
				// stored unchanged instead of an internal number.
				if (Edp.Classes.Utils.HarnessUnitConverter.HarnessUnitStringToInternal(
					    text, lengthUnit, unitSystem, out var internalValue))
				{
					// Keep parameter in internal coord length unit
					text = internalValue.ToString();
				}
			}
			else
			{
				// Keep parameter always in internal coord system unit
				if (UnitConverter.StringToCoordUnitLong(text, unitSystem, out var result))
				{
					// For example, text the unit system maps to 5000 internal units is stored as
					// "5000", and GetState_Text later converts it back for display.
					text = result.ToString();
				}
			}


            DataObject.SetText(text);
		}

		public override void HandleBeforeExportEvent(Events.Interfaces.ISchDataImportExportEvent schDataEvent)
		{
			base.HandleBeforeExportEvent(schDataEvent);
			// Sets the name used in exported data. HandleAfterExportEvent has to run afterwards to
			// restore "Length".
			this.DataObject.SetName("LengthParameter");
		}

		public override void HandleAfterExportEvent(Events.Interfaces.ISchDataImportExportEvent schDataEvent)
		{
			base.HandleAfterExportEvent(schDataEvent);
			this.DataObject.SetName("Length");
		}
    }

}
