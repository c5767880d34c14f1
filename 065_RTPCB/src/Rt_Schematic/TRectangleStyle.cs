namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TRectangleStyle type.
/// </summary>
public enum TRectangleStyle
{
	/// <summary>
	/// Hollow is 0, so it is the zero value of this type.
	/// </summary>
	eRectangleHollow = 0,
	eRectangleSolid = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TRectangleStyleConsts {
	public const TRectangleStyle First = TRectangleStyle.eRectangleHollow;
	public const TRectangleStyle Last = TRectangleStyle.eRectangleSolid;
}
