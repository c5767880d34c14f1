/*
 * Represents a harness no-connect marker as a label. Its style, its name visibility and its
 * connected-wire ids are kept on the data object. Pull-off and strip lengths are stored as named
 * text parameters, written with the invariant culture and read back as longs. Each graphical
 * invalidation or move also invalidates the logical signals associated with the marker. The
 * bounding box is sized from a per-style half length and then rotated by the marker's orientation.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Base;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
using System.Collections.Generic;
using System.Globalization;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
	public class SchHarnessNoConnect : SchLabel, ISch_HarnessNoConnect, ISch_Label, ISch_GraphicalObject, ISch_BasicContainer, ISchHarnessNoConnect, ILabel, IGraphicalObject, IBasicContainer
	{
		private SchDataHarnessNoConnect DataObject => GetDataObject() as SchDataHarnessNoConnect;

		protected SchHarnessNoConnect(SchDataHarnessNoConnect dataObject)
			: base(dataObject)
		{
		}

		public static SchHarnessNoConnect Create(SchDataHarnessNoConnect dataObject)
		{
			SchHarnessNoConnect schHarnessNoConnect = new SchHarnessNoConnect(dataObject);
			schHarnessNoConnect.Init();
			return schHarnessNoConnect;
		}

		public override void GraphicallyInvalidate()
		{
			base.GraphicallyInvalidate();
			// The base invalidation runs first, and then the dependent logical signals are told to
			// redraw.
			HarnessUtils.InvalidateAssociatedLogicalSignals(this);
		}

		public override void MoveByXY(int x, int y)
		{
			base.MoveByXY(x, y);
			// Moving the marker also invalidates the associated logical signals, so the lines
			// attached to it follow the new position.
			HarnessUtils.InvalidateAssociatedLogicalSignals(this);
		}

		protected override SchBasicContainer CreateInstance(object dataObject)
		{
			return Create(dataObject as SchDataHarnessNoConnect);
		}

		public override TObjectId GetState_ObjectId()
		{
			return TObjectId.eHarnessNoConnect;
		}

		public void SetState_Style(TNoERCSymbol style)
		{
			DataObject.Style = style;
		}

		public TNoERCSymbol GetState_Style()
		{
			return DataObject.Style;
		}

		public void SetState_ShowName(bool showName)
		{
			DataObject.ShowName = showName;
		}

		public bool GetState_ShowName()
		{
			return DataObject.ShowName;
		}

		public string GetState_ConnectedWireUniqueId(int index)
		{
			return DataObject.ConnectedWiresUniqueIds[index];
		}

		public int GetState_ConnectedWiresUniqueIdsCount()
		{
			return DataObject.ConnectedWiresUniqueIds.Count;
		}

		public bool GetState_IsConnectedToAnyWire()
		{
			return DataObject.IsConnectedToAnyWire();
		}

		public void SetState_PullOffLength(long pullOffLength)
		{
			// Stored as invariant-culture text so the parameter reads back the same way under any
			// locale.
			SetParameterValue("PullOffLength", pullOffLength.ToString(CultureInfo.InvariantCulture));
		}

		public long GetState_PullOffLength()
		{
			return GetParameterValueAsLong("PullOffLength");
		}

		public void SetState_StripLength(long stripLength)
		{
			SetParameterValue("StripLength", stripLength.ToString(CultureInfo.InvariantCulture));
		}

		public long GetState_StripLength()
		{
			return GetParameterValueAsLong("StripLength");
		}

		/// <summary>
		/// Returns 0 when the parameter is missing or cannot be parsed. NumberStyles.Any accepts
		/// "1,500" as 1500 and "12.0" as 12, but "12.5" fails and gives 0.
		/// </summary>
		private long GetParameterValueAsLong(string parameterName)
		{
			string parameterValue = GetParameterValue(parameterName);
			if (parameterValue == null)
			{
				return 0L;
			}

			if (long.TryParse(parameterValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
			{
				return result;
			}

			return 0L;
		}

		private string GetParameterValue(string parameterName)
		{
			return GetState_SchParameterByName(parameterName)?.GetState_Text();
		}

		/// <summary>
		/// Creates and names the parameter on first use, so calling a length setter twice reuses
		/// one parameter instead of adding a duplicate.
		/// </summary>
		private ISch_Parameter SetParameterValue(string parameterName, string value)
		{
			ISch_Parameter state_SchParameterByName = GetState_SchParameterByName(parameterName);
			if (state_SchParameterByName == null)
			{
				state_SchParameterByName = (ISch_Parameter)AddParameter();
				state_SchParameterByName.SetState_Name(parameterName);
			}

			state_SchParameterByName.SetState_Text(value);
			return state_SchParameterByName;
		}

		protected override bool SetFromParameters(Dictionary<string, string> parameters)
		{
			// The base call always runs first. The result is true only when that call succeeded
			// and ParameterUtils.Process returns false for the "Repeat" key.
			bool isSet = base.SetFromParameters(parameters);
			return !ParameterUtils.Process(parameters, "Repeat") && isSet;
		}

		public override bool CanDragWires()
		{
			return true;
		}

		public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
		{
			// The text is incremented in place on the data object, and then the text rectangle is
			// invalidated so the new value is redrawn.
			string text = DataObject.GetText();
			RtUtilEx.GeneralStringInc(ref text, incStringA, removeLeadingZero);
			DataObject.SetText(text);
			InvalidateTextRect();
		}

		protected override TCoordRect CalculateBoundingRectangle()
		{
			TCoordRect bounds = default(TCoordRect);
			TLocation state_Location = GetState_Location();
			// The half length is looked up by style, so every style used as a key in the switch
			// below must have an entry in that table.
			int halfLength = Rt_Schematic.Consts.cNoERCSymbolHalfLengths[DataObject.Style];
			switch (DataObject.Style)
			{
				case TNoERCSymbol.eNoERCSymbolDot:
				case TNoERCSymbol.eNoERCSymbolX:
				case TNoERCSymbol.eNoERCSymbolCross60:
					// Dot, X and Cross60 pass zero for both extra arguments, while WideX and
					// RoundBox pass the half length in one or both of them. Any other style leaves
					// bounds as the default rectangle before rotation.
					bounds = GeometryUtils.RectNoRotationFromHalfLengthAndOffset(state_Location, halfLength, 0, 0);
					break;
				case TNoERCSymbol.eNoERCSymbolWideX:
					bounds = GeometryUtils.RectNoRotationFromHalfLengthAndOffset(state_Location, halfLength, halfLength, halfLength);
					break;
				case TNoERCSymbol.eNoERCSymbolRoundBox:
					bounds = GeometryUtils.RectNoRotationFromHalfLengthAndOffset(state_Location, halfLength, halfLength, 0);
					break;
			}

			// The unrotated box is rotated around the marker's location using the stored
			// orientation.
			return GeometryUtils.RectRotatedFromRectAroundHotspot(state_Location, bounds, DataObject.GetOrientation());
		}

		public override void ClearScrapCompileChanges()
		{
			// The connected-wire ids are reset to an empty list before the base clears its own
			// compile changes.
			DataObject.ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
			base.ClearScrapCompileChanges();
		}
	}
}
