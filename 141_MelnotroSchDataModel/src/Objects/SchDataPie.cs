/*
 * Arc data object extended with a single solid flag. The flag is carried by CopyFieldsTo after the
 * arc fields and set to true by SetDefault, so a newly defaulted pie is solid.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataPie : SchDataArc, ISchDataPie
    {
        /// <summary>
        /// False on a new object until SetDefault or SetIsSolid runs.
        /// </summary>
        private bool isSolid;

        public SchDataPie(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        public bool GetIsSolid()
        {
            return isSolid;
        }

        public void SetIsSolid(bool argValue)
        {
            isSolid = argValue;
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            // A target that is not an ISchDataPie gets the arc fields only.
            ISchDataPie dataPie = argDataObject as ISchDataPie;
            if (dataPie == null)
            {
                return;
            }

            dataPie.SetIsSolid(isSolid);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            isSolid = true;
        }
    }
}
