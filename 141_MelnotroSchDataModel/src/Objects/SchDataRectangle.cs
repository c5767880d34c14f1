/*
 * Stores a rectangle as its base location plus a separate corner point, with line and fill
 * attributes. The corner is kept in absolute coordinates, so MoveByXY shifts it together with the
 * base position. SetDefault takes the corner from per-unit constant tables and the colours from
 * preferences; CopyFieldsTo copies the corner and every line and fill attribute.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataRectangle : SchDataGraphicalObject, ISchDataRectangle
    {
        private TLocation corner;

        private bool isSolid;

        private TLineStyle lineStyle;

        private TSize lineWidth;

        private bool transparent;

        public SchDataRectangle(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        public TLocation GetCorner() => corner;

        public bool GetIsSolid() => isSolid;

        public TLineStyle GetLineStyle() => lineStyle;

        public TSize GetLineWidth() => lineWidth;

        public bool GetTransparent() => transparent;

        public void SetCorner(TLocation value)
        {
            corner = value;
        }

        public void SetIsSolid(bool value)
        {
            isSolid = value;
        }

        public void SetLineStyle(TLineStyle value)
        {
            lineStyle = value;
        }

        public void SetLineWidth(TSize value)
        {
            lineWidth = value;
        }

        public void SetTransparent(bool value)
        {
            transparent = value;
        }

        /// <summary>
        /// Because the corner is absolute, it must move by the same offset; otherwise the rectangle
        /// would stretch instead of moving. The field is a struct, so += changes it in place.
        /// </summary>
        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            corner.X += x;
            corner.Y += y;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            var rectangle = dataObject as ISchDataRectangle;
            if (rectangle == null)
            {
                return;
            }

            rectangle.SetCorner(corner);
            rectangle.SetLineStyle(lineStyle);
            rectangle.SetLineWidth(lineWidth);
            rectangle.SetIsSolid(isSolid);
            rectangle.SetTransparent(transparent);
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            lineStyle = TLineStyle.eLineStyleSolid;
            // Unlike the polygon, whose default line width is eLarge, the rectangle defaults to
            // eZeroSize.
            lineWidth = TSize.eZeroSize;
            isSolid = true;
            transparent = false;

            // The corner comes from constant tables indexed by the unit system and is not computed
            // from the current location.
            TLocation location;
            location.X = Rt_Schematic.Consts.cDefaultRectangleCornerX[unit];
            location.Y = Rt_Schematic.Consts.cDefaultRectangleCornerY[unit];
            SetCorner(location);

            SetColor(SchDataColorPreferences.Instance.GetRectBorder());
            SetAreaColor(SchDataColorPreferences.Instance.GetRectFill());
        }
    }
}
