/*
 * Engine wrapper for a global port. Create pairs it with a new ownerless GlobalSchDataPort and
 * runs Init, and the default cross-reference hidden state calls read and write that data object's
 * flag.
 */
using Melnotro.Sch.DataModel.Defaults.GlobalDataObjects;
using Melnotro.Sch.DataModel.EngineObjects;

namespace Melnotro.Sch.DataModel.Defaults.GlobalEngineObjects
{
    public class GlobalSchPort : SchPort
    {
        protected GlobalSchPort(GlobalSchDataPort dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Hides the base DataObject to give the typed global data object. The cast yields null if
        /// the underlying object is some other type.
        /// </summary>
        public new GlobalSchDataPort DataObject => this.GetDataObject() as GlobalSchDataPort;

        public static GlobalSchPort Create()
        {
            var schObject = new GlobalSchPort(new GlobalSchDataPort(null, Rt_Schematic.TObjectId.ePort));
            schObject.Init();

            return schObject;
        }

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
