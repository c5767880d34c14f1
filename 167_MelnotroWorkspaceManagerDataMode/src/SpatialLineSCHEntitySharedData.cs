/*
 * Shared data for line entities that adds a line width. AssignFrom casts the source first, so a
 * source of another type throws before any field is copied.
 */
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialLineSCHEntitySharedData : PolyLineSCHEntitySharedData
	{
		public TSize LineWidth { get; set; }

		public override void AssignFrom(SharedData source)
		{
			SpatialLineSCHEntitySharedData spatialLineSCHEntitySharedData = (SpatialLineSCHEntitySharedData)source;
			base.AssignFrom(source);
			LineWidth = spatialLineSCHEntitySharedData.LineWidth;
		}
	}
}
