/*
 * Edits a covering's start point, using the shared location editor with the start as the moving
 * side.
 */
#nullable enable

using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.ObjectsCoverer
{
	public class GraphicallyEditCoveringStartLocation : GraphicallyEditCoveringLocation
	{
		public GraphicallyEditCoveringStartLocation(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
			: base(schView, handleToObject, DataModel.CoveringPathCalculator.CoveringLocation.Start)
		{
		}
	}
}
