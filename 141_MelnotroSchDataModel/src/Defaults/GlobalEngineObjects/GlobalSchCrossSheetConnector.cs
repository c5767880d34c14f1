/*
 * Engine wrapper for a global cross-sheet connector whose default cross-reference hidden state
 * lives on its GlobalSchDataCrossSheetConnector. Create builds that data object with no owner,
 * wraps it and calls Init before returning it. The state overrides then just forward to the data
 * object.
 */
using Melnotro.Sch.DataModel.Defaults.GlobalDataObjects;

namespace Melnotro.Sch.DataModel.Defaults.GlobalEngineObjects
{
    internal class GlobalSchCrossSheetConnector : EngineObjects.SchCrossSheetConnector
    {
        public new GlobalSchDataCrossSheetConnector DataObject => this.GetDataObject() as GlobalSchDataCrossSheetConnector;

        protected GlobalSchCrossSheetConnector(GlobalSchDataCrossSheetConnector dataObject) : base(dataObject)
        {
        }

        public static GlobalSchCrossSheetConnector Create()
        {
            var schObject = new GlobalSchCrossSheetConnector(new GlobalSchDataCrossSheetConnector(null, Rt_Schematic.TObjectId.eCrossSheetConnector));
            schObject.Init();

            return schObject;
        }

        /// <summary>
        /// argUnitSystem is unused here because the stored value is a plain flag.
        /// </summary>
        public override void SetState_DefaultCrossRefHidden(Rt_Schematic.TUnitSystem argUnitSystem, bool value)
        {
            DataObject.SetDefaultCrossRefHidden(value);
        }

        public override bool GetState_DefaultCrossRefHidden(Rt_Schematic.TUnitSystem argUnitSystem)
        {
            return DataObject.GetDefaultCrossRefHidden();
        }
    }
}
