/*
 * Exposes a harness logical signal as a line. Both of its ends are named by a component and a pin,
 * and every value is read from or written to a SchDataHarnessLogicalSignal. The object's location,
 * corner, name and routing wire come from that data object as well. The getters and setters carry
 * no logic of their own.
 */
using Melnotro.Sch.Base.DatabaseSync;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects.Harness;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
	public class SchHarnessLogicalSignal : SchLine, ISch_HarnessLogicalSignal, ISch_Line, ISch_GraphicalObject, ISch_BasicContainer, ISchHarnessLogicalSignal, ISchLine, IGraphicalObject, IBasicContainer
	{
		private SchDataHarnessLogicalSignal DataObject { get; }

		protected SchHarnessLogicalSignal(SchDataHarnessLogicalSignal dataObject)
			: base(dataObject)
		{
			// When no data object is passed in, the one the base container holds is used instead.
			// That one may be null if it is of another type.
			DataObject = dataObject ?? (((SchContainer)this).DataObject as SchDataHarnessLogicalSignal);
		}

		public static SchHarnessLogicalSignal Create(SchDataHarnessLogicalSignal dataObject)
		{
			SchHarnessLogicalSignal schHarnessLogicalSignal = new SchHarnessLogicalSignal(dataObject);
			schHarnessLogicalSignal.Init();
			return schHarnessLogicalSignal;
		}

		protected override SchBasicContainer CreateInstance(object dataObject)
		{
			return Create(dataObject as SchDataHarnessLogicalSignal);
		}

		public override TObjectId GetState_ObjectId()
		{
			return TObjectId.eHarnessLogicalSignal;
		}

		public string GetState_Connection1Comp()
		{
			return DataObject.Connection1Comp;
		}

		public string GetState_Connection2Comp()
		{
			return DataObject.Connection2Comp;
		}

		public string GetState_Connection1Pin()
		{
			return DataObject.Connection1Pin;
		}

		public string GetState_Connection2Pin()
		{
			return DataObject.Connection2Pin;
		}

		public bool GetState_IsFullyConnected()
		{
			return DataObject.IsFullyConnected;
		}

		public string GetState_Name()
		{
			return DataObject.Name;
		}

		public int GetState_FontId()
		{
			return DataObject.FontId;
		}

		public bool GetState_Visible()
		{
			return DataObject.IsVisible();
		}

		public void SetState_Connection1(string comp, string pin)
		{
			DataObject.SetConnection1(comp, pin);
		}

		public void SetState_Connection2(string comp, string pin)
		{
			DataObject.SetConnection2(comp, pin);
		}

		public void SetState_SystemDesignUniqueId(string uniqueId)
		{
			DataObject.SystemDesignUniqueId = uniqueId;
		}

		public string GetState_SystemDesignUniqueId()
		{
			return DataObject.SystemDesignUniqueId;
		}

		/// <summary>
		/// Stores the data-level wire itself rather than an engine object wrapping it.
		/// </summary>
		public void SetRoutingWire(SchDataHarnessWire harnessWire)
		{
			DataObject.RoutingWire = harnessWire;
		}

		/// <summary>
		/// Location and corner come from the data object's own geometry rather than from the base
		/// line's stored points.
		/// </summary>
		public override TLocation GetState_Location()
		{
			return DataObject.GetLocation();
		}

		public override TLocation GetState_Corner()
		{
			return DataObject.GetCorner();
		}

		/// <summary>
		/// Text set on this object becomes the signal name, so GetState_Name reflects it.
		/// </summary>
		public override void SetState_Text(string text)
		{
			DataObject.Name = text;
		}

		/// <summary>
		/// Overridden with an empty body, so a selection state passed here has no effect.
		/// </summary>
		public override void SetState_Selection(bool b)
		{
		}
	}
}
