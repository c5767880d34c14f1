/*
 * Contract that receives a set of drag objects and changes in mouse state.
 */
using System.Collections.Generic;

namespace Melnotro.PCB.Common.DocumentViews.Drag
{
	public interface IDragController<T>
	{
		void SetDragObjects(IEnumerable<IDragObject<T>> dragObjects);

		void ChangeMouseState(MouseState state);
	}
}
