/*
 * Abstract base for circle-shaped objects, adding a solid flag, line width, integer radius and
 * transparency to the graphical-object state. Derived types inherit CopyFieldsTo, which copies
 * these four values into any ISchDataCircle target after the base copy. They also inherit
 * SetDefault, which resets the values after the base defaults.
 */
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public abstract class SchDataCircle : SchDataGraphicalObject, ISchDataCircle
    {
        protected SchDataCircle(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }

        public bool GetIsSolid()
        {
            return this.isSolid;
        }

        public TSize GetLineWidth()
        {
            return this.lineWidth;
        }

        public int GetRadius()
        {
            return this.radius;
        }

        public bool GetTransparent()
        {
            return this.transparent;
        }

        public void SetIsSolid(bool argValue)
        {
            this.isSolid = argValue;
        }

        public void SetLineWidth(TSize argValue)
        {
            this.lineWidth = argValue;
        }

        public void SetRadius(int argValue)
        {
            this.radius = argValue;
        }

        public void SetTransparent(bool argValue)
        {
            this.transparent = argValue;
        }

        /// <summary>
        /// A target that is not an ISchDataCircle returns early with only the base fields copied.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            if (argDataObject is not ISchDataCircle dataObject)
            {
                return;
            }

            dataObject.SetLineWidth(lineWidth);
            dataObject.SetIsSolid(isSolid);
            dataObject.SetRadius(radius);
            dataObject.SetTransparent(transparent);
        }

        /// <summary>
        /// Only the radius depends on argUnit, through cDefaultCircleRadius. In every unit system
        /// the circle starts not solid, not transparent and with eSmall line width.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            lineWidth = TSize.eSmall;
            isSolid = false;
            radius = Rt_Schematic.Consts.cDefaultCircleRadius[argUnit];
            transparent = false;
        }

        private bool isSolid;
        private TSize lineWidth;
        private int radius;
        private bool transparent;
    }
}
