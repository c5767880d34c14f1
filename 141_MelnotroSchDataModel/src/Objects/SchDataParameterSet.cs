/*
 * Parametrized group that adds a name, a 90-degree orientation and a style, each kept in a field
 * behind a getter and setter. CopyFieldsTo passes these three on after the base fields, and
 * SetDefault resets orientation and name and takes its color from the directive color preference.
 */
using Validations = Rt_Schematic.Validations;
using Rt_GeneralUtils;
using RT_SchDataModel;
using RT_SchEditorGeometry;
using Rt_Schematic;
using Rt_Schematic.XmlSchema;

using Consts = Rt_Schematic.Consts;

using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.DataModel.Preferences;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataParameterSet : SchDataParametrizedGroup, ISchDataParameterSet
    {
        private const string DefaultName = "Parameter Set";

        private string name;
        private TRotationBy90 orientation;
        private TParameterSetStyle style;

        public SchDataParameterSet(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        public string GetName()
        {
            return name;
        }
        public Rt_Schematic.TRotationBy90 GetOrientation()
        {
            return orientation;
        }
        public Rt_Schematic.TParameterSetStyle GetStyle()
        {
            return style;
        }

        public void SetName(string argValue)
        {
            name = argValue;
        }
        public void SetOrientation(Rt_Schematic.TRotationBy90 argValue)
        {
            orientation = argValue;
        }
        public void SetStyle(Rt_Schematic.TParameterSetStyle argValue)
        {
            style = argValue;
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            // A target that is not an ISchDataParameterSet still receives the base fields copied
            // above, but none of these three.
            ISchDataParameterSet dataParameterSet = argDataObject as ISchDataParameterSet;
            if (dataParameterSet == null)
                return;

            dataParameterSet.SetOrientation(orientation);
            dataParameterSet.SetName(name);
            dataParameterSet.SetStyle(style);
        }

        /// <summary>
        /// Style is not reset here, so after SetDefault it keeps whatever value it had, which is
        /// the enum default on a newly built object.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            orientation = Rt_Schematic.TRotationBy90.eRotate0;
            name = DefaultName;

            // The color comes from the shared color preferences' directive entry, applied after
            // the base defaults so it replaces any color they set.
            SetColor(SchDataColorPreferences.Instance.GetDirective());
        }
    }
}
