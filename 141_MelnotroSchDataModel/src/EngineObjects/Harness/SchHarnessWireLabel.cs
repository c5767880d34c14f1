/*
 * Net label subclass for harness wire labels. New labels not built from a data object get the text
 * "Wire_1". The label reports the unique id of the wire it is connected to. When scrap compile
 * changes are cleared, that id is reset.
 */
using Rt_Schematic;
using Melnotro.Sch.Base.Objects;
using SCHInterfaces;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessWireLabel : SchNetLabel, ISch_HarnessWireLabel, ISchHarnessWireLabel
    {
        private Objects.Harness.SchDataHarnessWireLabel DataObject { get; }

        protected SchHarnessWireLabel(Objects.Harness.SchDataHarnessWireLabel dataObject)
            : base(dataObject)
        {
            // Falls back to the base data object, cast to the wire-label type, when no data object
            // is given.
            DataObject = dataObject ?? base.DataObject as Objects.Harness.SchDataHarnessWireLabel;
        }

        public static SchHarnessWireLabel Create(Objects.Harness.SchDataHarnessWireLabel dataObject)
        {
            var result = new SchHarnessWireLabel(dataObject);
            result.Init();
            return result;
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            // The default name is applied only when defaults are not being loaded from a data
            // object.
            if (!byDataObject)
            {
                SetState_Text("Wire_1");
            }
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as Objects.Harness.SchDataHarnessWireLabel);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessWireLabel;
        }

        public string GetState_ConnectedWireUniqueId()
        {
            return DataObject.ConnectedWireUniqueId;
        }
        
        public bool GetState_IsConnectedToAnyWire()
        {
            return DataObject.IsConnectedToAnyWire();
        }

        public override void ClearScrapCompileChanges()
        {
            // Clears the link to a wire before the base class undoes its own compile changes.
            DataObject.ConnectedWireUniqueId = string.Empty;

            base.ClearScrapCompileChanges();
        }

    }
}
