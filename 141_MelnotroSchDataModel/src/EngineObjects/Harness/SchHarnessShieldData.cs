/*
 * Stores per-shield data for connectivity: a designator string, a style and a list of connected
 * wire IDs. It reads and writes these on a SchDataHarnessShieldData.
 */
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessShieldData : SchConnectivityStorage, ISchHarnessShieldData
    {
        private SchDataHarnessShieldData DataObject { get; }

        public SchHarnessShieldData(SchDataHarnessShieldData dataObject)
            : base(dataObject)
        {
            // When the argument is null, it falls back to the base class's data object cast to
            // this type; the result is captured once and never reassigned.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessShieldData;
        }
        
        /// <summary>
        /// Init runs after DataObject has been set in the constructor.
        /// </summary>
        public static SchHarnessShieldData Create(SchDataHarnessShieldData dataObject)
        {
            var schEngineObject = new SchHarnessShieldData(dataObject);
            schEngineObject.Init();
            return schEngineObject;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHarnessShieldData);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessShieldData;
        }

        public string GetState_Designator()
        {
            return DataObject.Designator;
        }

        public void SetState_Designator(string designator)
        {
            DataObject.Designator = designator;
        }

        /// <summary>
        /// Reads the wire ID at that position straight from the data object's list;
        /// GetState_ConnectedWiresUniqueIdsCount gives its size.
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
        
        public THarnessShieldStyle GetState_Style()
        {
            return DataObject.Style;
        }
    }
}
