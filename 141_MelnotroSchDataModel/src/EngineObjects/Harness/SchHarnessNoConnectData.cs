/*
 * Wraps a harness no-connect data record that carries a designator and the unique ids of the wires
 * connected to it. All state is read from and written to a SchDataHarnessNoConnectData, and Create
 * runs Init after construction.
 */
using System.Runtime.CompilerServices;
using Melnotro.Sch.DataModel.EngineObjects.Base;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects.Harness;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
	public class SchHarnessNoConnectData : SchConnectivityStorage, ISchHarnessNoConnectData, ISchConnectivityStorage, IBasicContainer, ISch_HarnessNoConnectData, ISch_ConnectivityStorage, ISch_BasicContainer
	{
		private SchDataHarnessNoConnectData DataObject { get; }

		public SchHarnessNoConnectData(SchDataHarnessNoConnectData dataObject)
			: base(dataObject)
		{
			// Falls back to the data object held by the base when none is passed in. It is null if
			// that object is of another type.
			DataObject = (dataObject ?? (base.DataObject as SchDataHarnessNoConnectData));
		}

		public static SchHarnessNoConnectData Create(SchDataHarnessNoConnectData dataObject)
		{
			SchHarnessNoConnectData schHarnessNoConnectData = new SchHarnessNoConnectData(dataObject);
			schHarnessNoConnectData.Init();
			return schHarnessNoConnectData;
		}

		protected override SchBasicContainer CreateInstance(object dataObject)
		{
			return Create(dataObject as SchDataHarnessNoConnectData);
		}

		public override TObjectId GetState_ObjectId()
		{
			return TObjectId.eHarnessNoConnectData;
		}

		public void SetState_Designator(string designator)
		{
			DataObject.Designator = designator;
		}

		public string GetState_Designator()
		{
			return DataObject.Designator;
		}

		/// <summary>
		/// The index is passed straight to the data object's list. Callers are expected to keep it
		/// below GetState_ConnectedWiresUniqueIdsCount().
		/// </summary>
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
	}
}
