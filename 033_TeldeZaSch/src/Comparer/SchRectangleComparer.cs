/*
 * Compares rectangles stored as two opposite points, Location and Corner, adding stroke, fill and
 * derived size to the inherited graphical properties. Matching tries the inherited methods first
 * and then each of the four corners in text form. The two corners that are not stored are built
 * from mixed coordinates of the stored pair.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Matching;
using rt_basic;

namespace TeldeZa.Sch.Comparer
{
    internal class SchRectangleComparer<TObj> : SchGraphicalObjectComparer<TObj> where TObj : Rt_Schematic.ISch_Rectangle
    {
        public SchRectangleComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            this.RegisterProperty("LineWidth", obj => obj.GetState_LineWidth());
            this.RegisterProperty("IsSolid", obj => obj.GetState_IsSolid());
            this.RegisterProperty("Transparent", obj => obj.GetState_Transparent());
            // Math.Abs keeps the size positive whichever point lies further right or up. For
            // Location (10,20) and Corner (40,5), Width is 30 and Height is 15.
            this.RegisterProperty("Width", obj => Math.Abs(obj.GetState_Corner().X - obj.GetState_Location().X));
            this.RegisterProperty("Height", obj => Math.Abs(obj.GetState_Corner().Y - obj.GetState_Location().Y));
        }

        /// <summary>
        /// Builds a corner from Location's X and Corner's Y. With the points above it yields
        /// (10,5).
        /// </summary>
        private TLocation GetLeftTopCorner(Rt_Schematic.ISch_Rectangle rectangle)
        {
            var location = rectangle.GetState_Location();
            var corner = rectangle.GetState_Corner();

            return new TLocation()
            {
                X = location.X,
                Y = corner.Y
            };
        }

        /// <summary>
        /// Mirror of the method above, taking Corner's X and Location's Y, which gives (40,20) for
        /// the same points.
        /// </summary>
        private TLocation GetRightBottomCorner(Rt_Schematic.ISch_Rectangle rectangle)
        {
            var location = rectangle.GetState_Location();
            var corner = rectangle.GetState_Corner();

            return new TLocation()
            {
                X = corner.X,
                Y = location.Y
            };
        }

        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            return this.ConcatMatchingMethods(base.GetMatchingMethods(), [
                obj => Converters.SchLocationConverter.ToString(obj.GetState_Location()),
                obj => Converters.SchLocationConverter.ToString(obj.GetState_Corner()),
                obj => Converters.SchLocationConverter.ToString(this.GetLeftTopCorner(obj)),
                obj => Converters.SchLocationConverter.ToString(this.GetRightBottomCorner(obj))
            ]);
        }
    }
}
