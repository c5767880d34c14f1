/*
 * Straight-polygon editor for collapsible polygons that passes its wirer manager to the base
 * editor.
 */
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorCollapsiblePolygon : EditorStraightPolygon
    {
        public EditorCollapsiblePolygon(IWirerManager wirerManager)
          : base(wirerManager)
        {
        }
    }
}
