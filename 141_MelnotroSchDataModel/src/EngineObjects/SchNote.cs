using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.SchDataModelSupport;
using Rt_Schematic;
using Rt_Data;
using Basic;
using rt_basic;
using System;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// The schematic note object.
    /// </summary>
    public class SchNote : SchTextFrame, ISch_Note, SCHInterfaces.INote
    {
        /// <summary>
        /// The native object note.
        /// </summary>
		private SchDataNote DataObject { get; }

		/// <summary>
		/// Initializes a new instance of the native <see cref="SchNote"/> class.
		/// </summary>
		/// <param name="dataObject">The native object note.</param>
		protected SchNote(SchDataNote dataObject) : base(dataObject)
		{ DataObject = dataObject ?? base.DataObject as SchDataNote; }

		/// <summary>
		/// Create the hosted object used in the associated schematic document.
		/// </summary>
		/// <param name="dataObject">The native object note.</param>
		/// <returns>The new hosted object note.</returns>
		public static SchNote Create(SchDataNote dataObject) { SchNote schNote = new SchNote(dataObject); schNote.Init(); return schNote; }

		/// <inheritdoc/>
		protected override SchBasicContainer CreateInstance(object dataObject)
		{ return Create(dataObject as SchDataNote); }

		/// <inheritdoc/>
		public override TObjectId GetState_ObjectId() => TObjectId.eNote;

		/// <summary>
		/// Sets the value of note author.
		/// </summary>
		/// <param name="value">The value of note author.</param>
		public void SetState_Author(string value)
		{ DataObject.SetAuthor(value ?? string.Empty); }

		/// <summary>
		/// Sets the value indicating whether to show or hide an expand and collapse symbol.
		/// </summary>
		/// <param name="value">The value indicating whether to show or hide an expand and collapse symbol.</param>
		public void SetState_Collapsed(bool value)
		{ DataObject.SetCollapsed(value); }

		/// <summary>
		/// Gets the value of note author.
		/// </summary>
		/// <returns>The value of note author.</returns>
		public string GetState_Author()
		{ return DataObject.GetAuthor(); }

		/// <summary>
		/// Gets the value indicating whether to show or hide an expand and collapse symbol.
		/// </summary>
		/// <returns>The value indicating whether to show or hide an expand and collapse symbol.</returns>
		public bool GetState_Collapsed()
		{ return DataObject.GetCollapsed(); }

		/// <summary>
		/// Gets the rectangle of collapse button.
		/// </summary>
		/// <returns>The rectangle of collapse button.</returns>
		public TCoordRect GetState_CollapseButtonRectangle()
        {
			// This uses the own bounding rectangle, so while collapsed the button sits inside the
			// small collapsed box.
			TCoordRect rect = GetState_OwnBoundingRectangle();
			rect.Left += 100000;
			rect.Bottom = rect.Top - 100000 - 400000;
			rect.Right = rect.Left + 100000 + 400000;
			rect.Top -= 100000;
			return rect;
		}

		/// <inheritdoc/>
		public override string GetState_PopupString()
		{
			string popupString = string.Empty;
			// An expanded note gives an empty popup. A collapsed one shows "author:" and the text
			// on a new line, or only the text when there is no author.
			if (DataObject.GetCollapsed())
			{
                popupString = DataObject.GetAuthor();
				if (!string.IsNullOrEmpty(popupString))
				{ popupString = popupString + ":" + Environment.NewLine + GetState_Text(); }
				else
				{ popupString = GetState_Text(); }
			}
			return popupString;
		}

		/// <inheritdoc/>
		public override TCoordRect GetState_OwnBoundingRectangle()
        {
			if (!DataObject.GetCollapsed())
			{
				return base.GetState_OwnBoundingRectangle();
			}

			TLocation location = GetState_Location();
			TLocation corner = GetState_Corner();
			GeometryUtils.ConvertToPositiveSlope(ref location, ref corner);
			const int citysInMils = 100000;
			// The collapsed box is always 10 * citysInMils (1000000) wide and tall, whatever the
			// expanded size. It starts at location.X and hangs down from corner.Y.
			return new TCoordRect() { Left = location.X, Bottom = corner.Y - (10 * citysInMils), Right = location.X + (10 * citysInMils), Top = corner.Y };
		}

        /// <inheritdoc/>
        public override void SetState_ShowBorder(bool value)
        {
            // The argument is ignored and the border is always forced on, so the note's outline
            // stays visible.
            base.SetState_ShowBorder(true);
        }

        /// <inheritdoc/>
        public override void ExportToDebug()
		{
			TLocation location = GetState_Location();
			TLocation corner = GetState_Corner();
			OutputDebug(DataObject.GetAuthor() + " " + GetState_Text());
			OutputDebug($"{location.X}, {location.Y}");
			OutputDebug($"{corner.X}, {corner.Y}");
		}
	}
}
