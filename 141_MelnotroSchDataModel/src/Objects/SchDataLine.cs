/*
 * Keeps a line's corner point, width and style beside the base graphical-object data. MoveByXY
 * shifts the corner by the same offset as the base object, so the segment keeps its shape.
 * CopyFieldsTo copies the corner, width and style, and SetDefault resets them.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataLine : SchDataGraphicalObject, ISchDataLine
    {
        private TLocation corner;
        private TLineStyle lineStyle;
        private TSize lineWidth;

        public SchDataLine(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        public virtual TLocation GetCorner()
        {
            return corner;
        }

        public TLineStyle GetLineStyle()
        {
            return lineStyle;
        }

        public TSize GetLineWidth()
        {
            return lineWidth;
        }

        public void SetCorner(TLocation value)
        {
            corner = value;
        }

        public void SetLineStyle(TLineStyle value)
        {
            lineStyle = value;
        }

        public void SetLineWidth(TSize value)
        {
            lineWidth = value;
        }

        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            // Example: a corner at (10, 20) moved by (5, -3) becomes (15, 17).
            corner.X += x;
            corner.Y += y;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            // The base fields are always copied; corner, width and style only when the target is
            // an ISchDataLine.
            if (!(dataObject is ISchDataLine dataLine))
            {
                return;
            }

            dataLine.SetCorner(corner);
            dataLine.SetLineWidth(lineWidth);
            dataLine.SetLineStyle(lineStyle);
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            // The default is a solid line of width eSmall with its corner at the origin (0, 0).
            corner.X = 0;
            corner.Y = 0;
            lineWidth = TSize.eSmall;
            lineStyle = TLineStyle.eLineStyleSolid;
        }
    }
}
