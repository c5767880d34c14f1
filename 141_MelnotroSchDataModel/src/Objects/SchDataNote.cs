/*
 * A note is a text frame that also carries an author and a collapsed flag. CopyFieldsTo extends
 * the base copy with both. SetDefault gives an expanded note with a visible border, drawn in the
 * note border and fill colors from the preferences.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
	public class SchDataNote : SchDataTextFrame, ISchDataNote, ISchDataTextFrame, ISchDataRectangle, ISchDataGraphicalObject, ISchDataContainer, RT_SchDataModel.ISchDataObject
	{
		private const string DefaultAuthor = "Author";

		private string author;

		private bool collapsed;

		public SchDataNote(ISch_BasicContainer owner, TObjectId objectId)
			: base(owner, objectId)
		{
		}

		public string GetAuthor()
		{
			return author;
		}

		public bool GetCollapsed()
		{
			return collapsed;
		}

		public void SetAuthor(string argValue)
		{
			author = argValue;
		}

		public void SetCollapsed(bool argValue)
		{
			collapsed = argValue;
		}

		/// <summary>
		/// A target that is not a note gets only the text-frame fields from the base call.
		/// </summary>
		public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject argDataObject)
		{
			base.CopyFieldsTo(argDataObject);
			ISchDataNote schDataNote = argDataObject as ISchDataNote;
			if (schDataNote != null)
			{
				schDataNote.SetAuthor(author);
				schDataNote.SetCollapsed(collapsed);
			}
		}

		public override void SetDefault(TUnitSystem argUnit)
		{
			base.SetDefault(argUnit);
			author = "Author";
			collapsed = false;
			SetShowBorder(true);
			SetColor(SchDataColorPreferences.Instance.GetNoteBorder());
			SetAreaColor(SchDataColorPreferences.Instance.GetNoteFill());
		}

		/// <summary>
		/// Replaces the base class's default text margin with a fixed value for notes.
		/// </summary>
		protected override int GetDefaultTextMargin()
		{
			return 500000;
		}
	}
}
