/*
 * Adds independent horizontal and vertical corner radii to a rectangle. CopyFieldsTo pushes both
 * radii to a target after the base rectangle fields are copied. SetDefault takes default radii
 * from lookup tables indexed by the unit system, then applies the graphical border and fill
 * colours from preferences.
 */
using Rt_Schematic;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Enumerations;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataRoundRectangle : SchDataRectangle, ISchDataRoundRectangle
    {
        public SchDataRoundRectangle(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {

        }
        public int GetCornerXRadius()
        {
            return cornerXRadius;
        }

        public int GetCornerYRadius()
        {
            return cornerYRadius;
        }

        public void SetCornerXRadius(int argValue)
        {
            cornerXRadius = argValue;
        }

        public void SetCornerYRadius(int argValue)
        {
            cornerYRadius = argValue;
        }
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            ISchDataRoundRectangle fromObject = argDataObject as ISchDataRoundRectangle;
            // When the target is not a round rectangle, only the base rectangle fields are
            // transferred.
            if (fromObject == null) { return; }
            fromObject.SetCornerXRadius(cornerXRadius);
            fromObject.SetCornerYRadius(cornerYRadius);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            // The default tables are indexed by the unit, so each unit system gets its own radius
            // value.
            SetCornerXRadius(Rt_Schematic.Consts.cDefaultRoundRectCornerXRadius[argUnit]);
            SetCornerYRadius(Rt_Schematic.Consts.cDefaultRoundRectCornerYRadius[argUnit]);
            SetColor(Preferences.SchDataColorPreferences.Instance.GetGraphicalBorder());
            SetAreaColor(Preferences.SchDataColorPreferences.Instance.GetGraphicalFill());
        }
        int cornerXRadius;
        int cornerYRadius;
    }
}
