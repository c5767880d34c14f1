namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPolylineCutterMode type.
/// </summary>
/// <remarks>
/// eCutterSnapToSegment indicates that the cut is snapped on polyline segments.
/// eCutterGridSize indicates that the cut is snapped on grid size.
/// eCutterFixedLength indicates that the cut length is fixed.
/// </remarks>
public enum TPolylineCutterMode
{
	/// <summary>
	/// This chooses what a cut snaps to: a segment, the grid size, or a fixed length.
	/// </summary>
	eCutterSnapToSegment = 0,
	eCutterGridSize = 1,
	eCutterFixedLength = 2
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPolylineCutterModeConsts {
	public const TPolylineCutterMode First = TPolylineCutterMode.eCutterSnapToSegment;
	public const TPolylineCutterMode Last = TPolylineCutterMode.eCutterFixedLength;
}
