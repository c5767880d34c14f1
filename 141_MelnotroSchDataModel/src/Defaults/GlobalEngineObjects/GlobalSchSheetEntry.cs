/*
 * Engine wrapper for a global sheet entry, built through Create with a new ownerless
 * GlobalSchDataSheetEntry and initialised before use. Its default cross-reference hidden state is
 * kept only in that data object.
 */
using Melnotro.Sch.DataModel.Defaults.GlobalDataObjects;
using Melnotro.Sch.DataModel.EngineObjects;

namespace Melnotro.Sch.DataModel.Defaults.GlobalEngineObjects
{
    public class GlobalSchSheetEntry : SchSheetEntry
    {
        /// <summary>
        /// Protected, so code outside this class and its subclasses gets instances through Create,
        /// which also runs Init.
        /// </summary>
        protected GlobalSchSheetEntry(GlobalSchDataSheetEntry dataObject) : base(dataObject)
        {
        }

        public new GlobalSchDataSheetEntry DataObject => this.GetDataObject() as GlobalSchDataSheetEntry;

        public static GlobalSchSheetEntry Create()
        {
            var schObject = new GlobalSchSheetEntry(new GlobalSchDataSheetEntry(null, Rt_Schematic.TObjectId.eSheetEntry));
            schObject.Init();

            return schObject;
        }

        public override void SetState_DefaultCrossRefHidden( Rt_Schematic.TUnitSystem argUnitSystem, bool value)
        {
            DataObject.SetDefaultCrossRefHidden(value);
        }

        public override bool GetState_DefaultCrossRefHidden(Rt_Schematic.TUnitSystem argUnitSystem)
        {
            return DataObject.GetDefaultCrossRefHidden();
        }
    }
}
