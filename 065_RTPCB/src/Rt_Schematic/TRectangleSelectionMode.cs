namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TRectangleSelectionMode type.
/// </summary>
public enum TRectangleSelectionMode
{
	/// <summary>
	/// Inside selects only objects fully in the rectangle. Touching also selects objects that cross
	/// its edge.
	/// </summary>
	rsmInside = 0,
	rsmTouching = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TRectangleSelectionModeConsts {
	public const TRectangleSelectionMode First = TRectangleSelectionMode.rsmInside;
	public const TRectangleSelectionMode Last = TRectangleSelectionMode.rsmTouching;
}
