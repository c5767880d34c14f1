/*
 * Edits Bézier polylines with the shared polyline editor, adding two changes: points are edited
 * with a Bézier point command, and before a placed point is edited the wirer manager's mode is set
 * from that vertex.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Sch.Commands.Cmd;
using Melnotro.Sch.Commands.SchInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Basic;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
	public class EditorBezier : EditorPolylineAncestor
	{
		public EditorBezier(IHotSpotArrayFactory hotSpotArrayFactory, IPreferences preferences, IWirerManager wirerManager): base(hotSpotArrayFactory, preferences, wirerManager)
		{
		}

		protected override ICmd CreatePolygonPointEditor(ISCH_GraphicalViewInterface view, IPolygon polygon, int index)
		{
			return ProcessFactory.GetProcessGraphicallyEditBezierPointCmd(view, polygon, index);
		}

		protected override async Task<bool> EditPlacedPointAsync(IPolygon polygon, ISCH_GraphicalViewInterface view, int index)
		{
			// Polygons that are not basic polylines are not edited and return false.
			if (!(polygon is SCHInterfaces.IBasicPolyline basicPolyline))
				return false;
			// The mode is set before the base edit runs, so that edit uses the mode taken from
			// this vertex.
			WirerManager.SetModeFromEditedPolylineVertex(basicPolyline, index);
			return await base.EditPlacedPointAsync(polygon, view, index);
		}

	}
}
