/*
 * Stores an arc's start and end angle, integer radius and line width on top of the shared
 * graphical-object state. CopyFieldsTo pushes these four values into another arc after the base
 * class copies its part. SetDefault fills them from fixed values and a per-unit radius table.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataArc : SchDataGraphicalObject, ISchDataArc
    {
        public SchDataArc(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }

        public double GetEndAngle()
        {
            return endAngle;
        }

        public int GetRadius()
        {
            return radius;
        }

        public double GetStartAngle()
        {
            return startAngle;
        }

        public void SetEndAngle(double argValue)
        {
            endAngle = argValue;
        }

        public void SetRadius(int argValue)
        {
            radius = argValue;
        }

        public void SetStartAngle(double argValue)
        {
            startAngle = argValue;
        }

        public Rt_Schematic.TSize GetLineWidth()
        {
            return lineWidth;
        }

        public void SetLineWidth(Rt_Schematic.TSize argValue)
        {
            lineWidth = argValue;
        }

        /// <summary>
        /// The base copy always runs first. A target that is not an ISchDataArc keeps only those
        /// base fields, and no error is raised.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            if (argDataObject is not ISchDataArc dataObject)
            {
                return;
            }

            dataObject.SetStartAngle(startAngle);
            dataObject.SetEndAngle(endAngle);
            dataObject.SetRadius(radius);
            dataObject.SetLineWidth(lineWidth);
        }

        /// <summary>
        /// Base defaults run first so these four assignments win. The radius is looked up in
        /// cDefaultArcRadius by argUnit, while the angles 30.0 and 330.0 and the eSmall width are
        /// the same in every unit system.
        /// </summary>
        public override void SetDefault(Rt_Schematic.TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            radius = Rt_Schematic.Consts.cDefaultArcRadius[argUnit];
            startAngle = 30.0;
            endAngle = 330.0;
            lineWidth = Rt_Schematic.TSize.eSmall;
        }

        private double startAngle;

        private double endAngle;

        private int radius;

        private Rt_Schematic.TSize lineWidth;
    }
}
