/*
 * A polyline schematic entity that adds no members and passes both constructor arguments straight
 * to PolyLineSCHEntity.
 */
using Melnotro.WorkspaceManager.Core;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialBlanketSCHEntity : PolyLineSCHEntity
	{
		public SpatialBlanketSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true) : base(aSchObject, elaborated)
		{
		}
	}
}
