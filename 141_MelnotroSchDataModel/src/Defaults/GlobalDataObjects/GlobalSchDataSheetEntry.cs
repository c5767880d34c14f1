/*
 * Sheet entry data that reports itself as a global object and holds a default cross-reference
 * hidden flag. GlobalSchSheetEntry forwards its state calls to that flag, and CopyFieldsTo copies
 * it along with the base fields.
 */
namespace Melnotro.Sch.DataModel.Defaults.GlobalDataObjects
{
    public class GlobalSchDataSheetEntry : Objects.SchDataSheetEntry
    {
        private bool defaultCrossRefHidden;

        public GlobalSchDataSheetEntry(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {

        }

        public GlobalSchDataSheetEntry(Objects.SchDataSheetEntry dataPort) : base(dataPort)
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
        /// The base copy runs first. A target that is not a GlobalSchDataSheetEntry gets no flag,
        /// because the as cast returns null.
        /// </summary>
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var target = dataObject as GlobalSchDataSheetEntry;

            if (target != null)
            {
                target.SetDefaultCrossRefHidden(defaultCrossRefHidden);
            }
        }
    }
}
