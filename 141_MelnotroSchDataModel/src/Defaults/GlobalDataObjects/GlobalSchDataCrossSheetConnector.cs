/*
 * Cross-sheet connector data that reports itself as a global object and stores one extra flag, the
 * default cross-reference hidden state, which CopyFieldsTo carries across copies.
 */
namespace Melnotro.Sch.DataModel.Defaults.GlobalDataObjects
{
    public class GlobalSchDataCrossSheetConnector : Objects.SchDataCrossSheetConnector
    {
        private bool defaultCrossRefHidden;

        public GlobalSchDataCrossSheetConnector(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {

        }

        public GlobalSchDataCrossSheetConnector(Objects.SchDataCrossSheetConnector dataPort) : base(dataPort)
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
        /// Base fields are copied first. The flag follows only if the target is also a
        /// GlobalSchDataCrossSheetConnector: for any other type the as cast gives null, and the
        /// target's flag is left untouched.
        /// </summary>
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var target = dataObject as GlobalSchDataCrossSheetConnector;

            if (target != null)
            {
                target.SetDefaultCrossRefHidden(defaultCrossRefHidden);
            }
        }
    }
}
