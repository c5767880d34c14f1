/*
 * Compares baseline dimensions by adding angle and text locations to the base dimension
 * properties. All text locations are joined into one string, so they are compared as a single
 * value.
 */
using RT_PCB;
using System.Collections.Generic;
using System.Drawing;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Dimensions
{
    internal class PcbBaselineDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context) : PcbDimensionComparer<TObj>(parent, context) where TObj : IPCB_BaselineDimension
    {
        protected override string GetKind(TObj obj) => "BaselineDimension";

        /// <summary>
        /// Joins the text locations in index order with ';', so two points give "a;b". When
        /// userRepresentation is set, each point goes through the parent's point converter;
        /// otherwise the helper's location string is used. A null entry becomes an empty string, so
        /// each entry keeps its place in the list.
        /// </summary>
        private string TextLocations(TObj obj, bool userRepresentation)
        {
            var count = obj.GetState_TextLocationsCount();
            var list = new List<string>();
            for (int i = 0; i < count; i++)
            {
                var p = obj.GetState_TextLocations(i);
                if (userRepresentation)
                {
                    var coord = new Point(p.x, p.y);
                    list.Add(Parent.CoordPointConverter.ToString(coord, Context) ?? "");
                }
                else
                {
                    list.Add(DiffHelper.GetLocationStrFromCoord(p.x, p.y) ?? "");
                }
            }

            return string.Join(";", list);
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty("Angle", obj => obj.GetState_Angle(), Parent.AngleComparer, Parent.AngleConverter, obj => obj.GetState_Angle().GetAngleStrFromDeg());
            // No comparer or converter is passed, so the compared value is the user-facing joined
            // string. The raw location form is produced only by the metadata function.
            RegisterProperty("TextLocations", obj => TextLocations(obj, true), null, null, obj => TextLocations(obj, false));
        }
    }
}
