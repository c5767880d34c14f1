/*
 * Exposes a read-only Layer2Id named for a wiring diagram origin.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Design.Interfaces
{
	public interface IHasWiringDiagramOrigin
	{
		Layer2Id WiringDiagramOriginId { get; }
	}
}
