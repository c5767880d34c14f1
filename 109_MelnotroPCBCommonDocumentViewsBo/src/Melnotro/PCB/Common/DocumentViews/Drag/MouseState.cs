/*
 * Mouse state passed to IDragController: unknown, inside or outside.
 */
namespace Melnotro.PCB.Common.DocumentViews.Drag
{
	public enum MouseState 
	{
		Unknown,
		Inside,
		Outside
	}
}
