/*
 * Stores per-splice data for connectivity: a designator string, a style, a list of connected wire
 * IDs and one inline wire ID. It reads and writes them on a SchDataHarnessSpliceData. Create
 * builds the wrapper and runs Init after DataObject is set. A null constructor argument falls back
 * to the base class's data object cast to SchDataHarnessSpliceData.
 */
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessSpliceData : SchConnectivityStorage, ISchHarnessSpliceData
    {
        private SchDataHarnessSpliceData DataObject { get; }

        public SchHarnessSpliceData(SchDataHarnessSpliceData dataObject)
            : base(dataObject)
        {
            DataObject = dataObject ?? base.DataObject as SchDataHarnessSpliceData;
        }
        
        public static SchHarnessSpliceData Create(SchDataHarnessSpliceData dataObject)
        {
            var schEngineObject = new SchHarnessSpliceData(dataObject);
            schEngineObject.Init();
            return schEngineObject;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHarnessSpliceData);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessSpliceData;
        }

        public string GetState_Designator()
        {
            return DataObject.Designator;
        }

        public void SetState_Designator(string designator)
        {
            DataObject.Designator = designator;
        }

        public THarnessSpliceStyle GetState_Style()
        {
            return DataObject.Style;
        }

        public void SetState_Style(THarnessSpliceStyle style)
        {
            DataObject.Style = style;
        }

        /// <summary>
        /// Reads the wire ID at that position; GetState_ConnectedWiresUniqueIdsCount gives the
        /// list's size.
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

        /// <summary>
        /// Unlike the wire list, the inline connection is a single ID rather than a list;
        /// GetState_IsConnectedToAnyInlineWire asks the data object whether it is set.
        /// </summary>
        public string GetState_ConnectedInlineWireUniqueId()
        {
            return DataObject.ConnectedInlineWireUniqueId;
        }

        public bool GetState_IsConnectedToAnyInlineWire()
        {
            return DataObject.IsConnectedToAnyInlineWire();
        }
    }
}
