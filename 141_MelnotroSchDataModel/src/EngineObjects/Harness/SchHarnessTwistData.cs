/*
 * Stores a harness twist's designator string and connected wire ids on a SchDataHarnessTwistData
 * and exposes them through get and set methods. Create runs Init once construction has finished.
 */
using Melnotro.Sch.DataModel.Objects.Harness;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessTwistData : SchConnectivityStorage, ISch_HarnessTwistData, ISchHarnessTwistData
    {
        public static SchHarnessTwistData Create(SchDataHarnessTwistData dataObject)
        {
            SchHarnessTwistData schHarnessTwistData = new SchHarnessTwistData(dataObject);
            schHarnessTwistData.Init();
            return schHarnessTwistData;
        }

        public SchHarnessTwistData(SchDataHarnessTwistData dataObject) : base(dataObject)
        {
            // A null argument falls back to the base's data object, and the as-cast leaves null if
            // that object has another type.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessTwistData;
        }

        private SchDataHarnessTwistData DataObject { get; }


        protected override SchBasicContainer CreateInstance(object dataObject) =>
            Create(dataObject as SchDataHarnessTwistData);

        public override TObjectId GetState_ObjectId() => TObjectId.eHarnessTwistData;

        public string GetState_Designator() => DataObject.Designator;

        public void SetState_Designator(string designator) => DataObject.Designator = designator;


        /// <summary>
        /// The index goes straight to the list indexer, so it must be from 0 to
        /// GetState_ConnectedWiresUniqueIdsCount() - 1.
        /// </summary>
        public string GetState_ConnectedWireUniqueId(int index) =>
            DataObject.ConnectedWiresUniqueIds[index];

        public int GetState_ConnectedWiresUniqueIdsCount() =>
            DataObject.ConnectedWiresUniqueIds.Count;

        public bool GetState_IsConnectedToAnyWire() => DataObject.IsConnectedToAnyWire();
    }
}
