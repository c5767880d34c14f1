/*
 * Represents a comment thread with its own corner location and a list of child items.
 * GetFieldObjects extends the base enumeration with those children, and MoveByXY shifts the corner
 * along with the base position. CopyFieldsTo and SetDefault handle the corner alongside the base
 * state.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataCommentThread : SchDataGraphicalObject, ISchDataCommentThread
    {
        public SchDataCommentThread(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        private TLocation corner;

        private readonly List<ISchDataCommentThreadChild> childList = new List<ISchDataCommentThreadChild>();

        public TLocation GetCorner()
        {
            return corner;
        }

        public void SetCorner(TLocation value)
        {
            corner = value;
        }

        /// <summary>
        /// Lazy iterator: base objects come first, then each child in list order. Each child is
        /// cast to ISchDataObject, so one that does not implement it throws InvalidCastException
        /// when reached.
        /// </summary>
        public override IEnumerable<RT_SchDataModel.ISchDataObject> GetFieldObjects()
        {
            foreach (var data in base.GetFieldObjects())
            {
                yield return data;
            }

            foreach (var childData in childList)
            {
                yield return (RT_SchDataModel.ISchDataObject)childData;
            }
        }

        /// <summary>
        /// Both the base position and the corner shift by the same amounts. For example, a corner
        /// at (100, 50) moved by (10, -5) ends at (110, 45).
        /// </summary>
        public override void MoveByXY(int argX, int argY)
        {
            base.MoveByXY(argX, argY);
            corner.X += argX;
            corner.Y += argY;
        }

        /// <summary>
        /// The as-cast with ?. means a target that is not an ISchDataCommentThread gets only the
        /// base fields, without an exception.
        /// </summary>
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            (dataObject as ISchDataCommentThread)?.SetCorner(corner);
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            corner.X = Rt_Schematic.Consts.cDefaultRectangleCornerX[unit];
            corner.Y = Rt_Schematic.Consts.cDefaultRectangleCornerY[unit];
        }

        /// <summary>
        /// Leaves both lists untouched, so this call adds neither the thread nor its children.
        /// </summary>
        public override void AddToListForSave(
            RT_SchDataModel.ISchDataObjectList argBaseList,
            RT_SchDataModel.ISchDataObjectList argAdditionalList)
        {
        }
    }
}
