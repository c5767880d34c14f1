/*
 * Power object data that reports itself as a global object and keeps a default cross-reference
 * hidden flag, set through SetDefaultCrossRefHidden and carried over by CopyFieldsTo.
 */
namespace Melnotro.Sch.DataModel.Defaults.GlobalDataObjects
{
    public class GlobalSchDataPower : Objects.SchDataPower
    {
        /// <summary>
        /// Starts false, as any bool field does, until it is set or copied in.
        /// </summary>
        private bool defaultCrossRefHidden;

        public GlobalSchDataPower(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {

        }

        public GlobalSchDataPower(Objects.SchDataPower dataPower) : base(dataPower)
        {

        }

        public override bool IsGlobalObject()
        {
            return true;
        }

        public void SetDefaultCrossRefHidden(bool value)
        {
            defaultCrossRefHidden = value;
        }

        public bool GetDefaultCrossRefHidden()
        {
            return defaultCrossRefHidden;
        }

        /// <summary>
        /// The flag moves only between two GlobalSchDataPower objects. Any other target gets the
        /// base fields alone.
        /// </summary>
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var target = dataObject as GlobalSchDataPower;

            if (target != null)
            {
                target.SetDefaultCrossRefHidden(defaultCrossRefHidden);
            }
        }
    }
}
