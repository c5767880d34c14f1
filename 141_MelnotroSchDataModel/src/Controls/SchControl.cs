/*
 * Gives schematic controls a hit area made of any number of rectangles and a click path, so that a
 * location inside one of the rectangles triggers the control's action. Rectangles build up through
 * AddBoundingBox until ResetBoundingBox clears them. Subclasses supply the control id and may
 * override the action, which does nothing by default.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Basic;
using System.Collections.Generic;
using rt_basic;
using SCHInterfaces;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;

namespace Melnotro.Sch.DataModel.Controls
{
    public abstract class SchControl : ISchControl
    {
        /// <summary>
        /// This list is the control's hit area; when it is empty, no location counts as a hit.
        /// </summary>
        private readonly List<TCoordRect> bboxList = new List<TCoordRect>();
        public abstract TControlId GetControlId();

        public void AddBoundingBox(TCoordRect rect)
        {
            bboxList.Add(rect);
        }

        public void ResetBoundingBox()
        {
            bboxList.Clear();
        }

        public bool IsControlHit(TLocation location, int tolerance)
        {
            foreach (TCoordRect rect in bboxList)
            {

                // Returns at the first rectangle that contains the location, so overlapping boxes
                // count only once.
                if (GeometryUtils.LocationInsideRect(location, rect))
                    return true;
            }
            return false;
        }

        public bool HitControl(TLocation location, ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface)
        {
            // The && short-circuits, so RunControlAction runs only when the location hits, and the
            // result is true only if the action also reports success.
            return IsControlHit(location, 0) && RunControlAction(schDocument, graphicalInterface);
        }

        /// <summary>
        /// The base version returns false, so a control without an override never reports a click
        /// as handled.
        /// </summary>
        protected virtual bool RunControlAction(ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface)
        {
            return false;
        }
    }
}
