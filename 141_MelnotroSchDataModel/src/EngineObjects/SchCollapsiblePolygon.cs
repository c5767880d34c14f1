/*
 * Adds a collapsed flag to a straight polygon; while the flag is set, the object's bounds shrink
 * to a small button placed next to one of its vertices. GetState_CollapseButtonRectangle searches
 * candidate squares around every vertex, and GetState_OwnBoundingRectangle pads the chosen square
 * when the flag is set. GetState_PopupString prefixes the object name with the state. Init clears
 * the flag only for objects not created from an existing data object, so a loaded state is kept.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Represents the sheet object which defines
    /// standard straight polygon creation
    /// that can be collapsed instead of hidden.
    /// </summary>
    public abstract class SchCollapsiblePolygon : SchStraightPolygon, ISch_CollapsiblePolygon, SCHInterfaces.ICollapsiblePolygon
    {
        private SchDataCollapsiblePolygon DataObject { get; }

        protected SchCollapsiblePolygon(SchDataCollapsiblePolygon dataObject) : base(dataObject)
        {
            DataObject = dataObject != null ? dataObject : DataObject as SchDataCollapsiblePolygon;
        }

        protected override void Init()
        {
            if (!CreatedByDataObject)
            {
                DataObject.SetCollapsed(false);
            }
        }

        /// <summary>
        /// Sets whether the polygon is collapsed.
        /// </summary>
        /// <param name="value"></param>
        public void SetState_Collapsed(bool value)
        {
            DataObject.SetCollapsed(value);
        }

        /// <summary>
        /// Gets whether the polygon is collapsed.
        /// </summary>
        public bool GetState_Collapsed()
        {
            return DataObject.GetCollapsed();
        }

        /// <summary>
        /// The rectangle occupied by the collapse button.
        /// </summary>
        public TCoordRect GetState_CollapseButtonRectangle()
        {
            var resultSet = false;
            var resultRect = new TCoordRect
            {
                Left = 0,
                Bottom = 0,
                Right = 0,
                Top = 0
            };

            // Accepts a candidate only if its centre lies inside the polygon built from vertices 1
            // through the vertex count. Among accepted candidates it keeps the one with the
            // greatest Bottom; on an equal Bottom it keeps the one with the smaller or equal Left,
            // so a later candidate wins a full tie.
            void Test(TCoordRect rect)
            {
                var testLocation = new TLocation
                {
                    X = (rect.Left + rect.Right) / 2,
                    Y = (rect.Top + rect.Bottom) / 2
                };

                if (!GeometryUtils.LocationInsidePolygon(testLocation, Enumerable.Range(1, GetState_VerticesCount()).Select(GetState_Vertex).ToList()))
                {
                    return;
                }

                if (resultSet)
                {
                    if (resultRect.Bottom > rect.Bottom ||
                        (resultRect.Bottom == rect.Bottom && resultRect.Left < rect.Left))
                    {
                        return;
                    }
                }

                resultRect = rect;
                resultSet = true;
            }

            const int buttonRadius = 100000;
            const int buttonSize = 800000;
            // buttonOffset is 900000, so each candidate is an 800000-wide square that starts
            // 100000 from the vertex on both axes.
            const int buttonOffset = buttonRadius + buttonSize;

            var vertexCount = GetState_VerticesCount();

            for (var i = 1; i <= vertexCount; ++i)
            {
                var r = new TCoordRect();
                var pt = GetState_Vertex(i);

                // Test North West
                r.Left = pt.X + buttonRadius;
                // For vertex (0, 0) this candidate is Left 100000, Bottom -900000, Right 900000,
                // Top -100000, and its tested centre is (500000, -500000).
                r.Bottom = pt.Y - buttonOffset;
                r.Right = pt.X + buttonOffset;
                r.Top = pt.Y - buttonRadius;

                Test(r);

                // Test North East
                r.Left = pt.X - buttonRadius;
                r.Bottom = pt.Y - buttonOffset;
                r.Right = pt.X - buttonOffset;
                r.Top = pt.Y - buttonRadius;

                Test(r);

                // Test South East
                r.Left = pt.X - buttonRadius;
                r.Bottom = pt.Y + buttonOffset;
                r.Right = pt.X - buttonOffset;
                r.Top = pt.Y + buttonRadius;

                Test(r);

                // Test South West
                r.Left = pt.X + buttonRadius;
                r.Bottom = pt.Y + buttonOffset;
                r.Right = pt.X + buttonOffset;
                r.Top = pt.Y + buttonRadius;

                Test(r);
            }

            // If no candidate centre falls inside the polygon, the all-zero rectangle set at the
            // start is returned.
            return resultRect;
        }

        /// <summary>
        /// Returns the object's name prefixed by its collapsed state.
        /// </summary>
        public override string GetState_PopupString()
        {
            var collapsedStr = DataObject.GetCollapsed() ? "Collapsed " : "Active ";

            // The label comes from the cStringForObjectId table, indexed by this object's id.
            var objectString = Rt_Schematic.Consts.cStringForObjectId[GetState_ObjectId()];
            return collapsedStr + objectString;
        }

        /// <summary>
        /// When collapsed, returns the collapse button rectangle inflated on every side;
        /// otherwise the polygon's own bounding rectangle.
        /// </summary>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            if (DataObject.GetCollapsed())
            {
                // Padding by 100000 on each side turns the all-zero rectangle (the case where no
                // vertex gave a candidate) into Left -100000, Bottom -100000, Right 100000, Top
                // 100000.
                var rect = GetState_CollapseButtonRectangle();
                rect.Left -= 100000;
                rect.Bottom -= 100000;
                rect.Right += 100000;
                rect.Top += 100000;

                return rect;
            }


            return base.GetState_OwnBoundingRectangle();
        }
    }
}
