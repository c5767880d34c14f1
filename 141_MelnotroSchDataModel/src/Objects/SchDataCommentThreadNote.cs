/*
 * A note with its own corner location that moves, copies and defaults together with the base
 * graphical state. UpdateOwner is overridden to do nothing.
 */
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataCommentThreadNote : SchDataGraphicalObject, ISchDataCommentThreadNote
    {
        public SchDataCommentThreadNote(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        private TLocation corner;

        public TLocation GetCorner()
        {
            return corner;
        }

        public void SetCorner(TLocation value)
        {
            corner = value;
        }

        /// <summary>
        /// The corner moves by the same x and y as the base position, so corner and position shift
        /// together.
        /// </summary>
        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            corner.X += x;
            corner.Y += y;
        }

        /// <summary>
        /// The variable named harness is just the target cast to ISchDataCommentThreadNote; other
        /// target types receive the base fields only.
        /// </summary>
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            if (dataObject is not ISchDataCommentThreadNote harness)
            {
                return;
            }

            harness.SetCorner(this.corner);
        }

        /// <summary>
        /// The corner comes from the same per-unit rectangle default tables that
        /// SchDataCommentThread uses.
        /// </summary>
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            this.corner.X = Rt_Schematic.Consts.cDefaultRectangleCornerX[unit];
            this.corner.Y = Rt_Schematic.Consts.cDefaultRectangleCornerY[unit];
        }

        public override void UpdateOwner(RT_SchDataModel.ISchDataObjectList list)
        {
            // Do nothing,
            // because this object can exist standalone in the clipboard container.
        }
    }
}
