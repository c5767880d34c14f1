/*
 * Edits a covering's end point, using the shared location editor with the end as the moving side.
 */
#nullable enable

using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.ObjectsCoverer
{
	public class GraphicallyEditCoveringEndLocation : GraphicallyEditCoveringLocation
	{
		public GraphicallyEditCoveringEndLocation(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
			: base(schView, handleToObject, DataModel.CoveringPathCalculator.CoveringLocation.End)
		{
		}
	}
}
