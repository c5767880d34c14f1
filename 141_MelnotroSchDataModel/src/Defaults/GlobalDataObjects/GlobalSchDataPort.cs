/*
 * Port data that reports itself as a global object and adds a default cross-reference hidden flag,
 * which GlobalSchPort reads and writes and which CopyFieldsTo passes on.
 */
namespace Melnotro.Sch.DataModel.Defaults.GlobalDataObjects
{
    public class GlobalSchDataPort : Objects.SchDataPort
    {
        private bool defaultCrossRefHidden;

        public GlobalSchDataPort(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {

        }

        public GlobalSchDataPort(Objects.SchDataPort dataPort) : base(dataPort)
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
        /// Copying to a plain SchDataPort moves only the base fields. The flag is set only when the
        /// target is a GlobalSchDataPort.
        /// </summary>
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var target = dataObject as GlobalSchDataPort;

            if (target != null)
            {
                target.SetDefaultCrossRefHidden(defaultCrossRefHidden);
            }
        }
    }
}
