/*
 * Edits polyline vertices, setting the wirer manager's mode from the edited vertex before the base
 * polygon edit runs.
 */
using System.Threading.Tasks;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using SCHInterfaces;
using Melnotro.Sch.DataModel.Utils;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorPolyline : EditorPolylineAncestor
    {
        public EditorPolyline(IHotSpotArrayFactory hotSpotArrayFactory, IPreferences preferences,
            IWirerManager wirerManager) : base(hotSpotArrayFactory, preferences, wirerManager)
        {
        }

        protected override async Task<bool> EditPlacedPointAsync(IPolygon polygon, ISCH_GraphicalViewInterface view,
            int index)
        {
            // Objects that are not polylines are refused with false.
            if (polygon is not IBasicPolyline polyline)
            {
                return false;
            }

            WirerManager.SetModeFromEditedPolylineVertex(polyline, index);
            var result = await base.EditPlacedPointAsync(polygon, view, index);
            if (result)
            {
                // After an end vertex is placed, the count grows by one if the slot past the last
                // vertex differs from the last vertex and Alt is not held. That slot then becomes
                // a new end point; holding Alt keeps the count.
                if (index == 1 || index == polyline.GetState_VerticesCount())
                {
                    if (!GeometryUtils.LocationsEqual(polyline.GetState_Vertex(polyline.GetState_VerticesCount()),
                            polyline.GetState_Vertex(polyline.GetState_VerticesCount() + 1)) &&
                        !global::DXP.RtUtils.AltKeyDown)
                    {
                        polyline.SetState_VerticesCount(polyline.GetState_VerticesCount() + 1);
                    }
                }
            }

            return result;
        }
    }
}
