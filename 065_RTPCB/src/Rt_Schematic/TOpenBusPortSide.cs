namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusPortSide type.
/// </summary>
/// <remarks>
/// psTop indicates that the object is at the top side.
/// psBottom indicates that the object is at the bottom side.
/// psLeft indicates that the object is at the left side.
/// psRight indicates that the object is at the right side.
/// </remarks>
public enum TOpenBusPortSide
{
	/// <summary>
	/// Top and bottom come before left and right, so the order is not clockwise.
	/// </summary>
	psTop = 0,
	psBottom = 1,
	psLeft = 2,
	psRight = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusPortSideConsts {
	/// <summary>
	/// Valid sides run from 0 to 3.
	/// </summary>
	public const TOpenBusPortSide First = TOpenBusPortSide.psTop;
	public const TOpenBusPortSide Last = TOpenBusPortSide.psRight;
}
