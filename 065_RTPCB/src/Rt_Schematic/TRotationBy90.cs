namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TRotationBy90 type.
/// </summary>
/// <remarks>
/// eRotate0 indicates 0 degree rotation of an object.
/// eRotate90 indicates 90 degree rotation of an object.
/// eRotate180 indicates 180 degree rotation of an object.
/// eRotate270 indicates 270 degree rotation of an object.
/// </remarks>
public enum TRotationBy90
{
	/// <summary>
	/// The value times 90 gives the angle in degrees. For example, eRotate270 is 3, and 3 × 90 =
	/// 270.
	/// </summary>
	eRotate0 = 0,
	eRotate90 = 1,
	eRotate180 = 2,
	eRotate270 = 3,
	// Another version's names (part 137): a quarter turn counter-clockwise is 90, clockwise 270.
	eRotateCCW = eRotate90,
	eRotate90AntiClockwise = eRotate90,
	eRotateCW = eRotate270,
	eRotate90Clockwise = eRotate270
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TRotationBy90Consts {
	/// <summary>
	/// Valid rotations run from 0 to 3. Arithmetic on them should wrap modulo 4.
	/// </summary>
	public const TRotationBy90 First = TRotationBy90.eRotate0;
	public const TRotationBy90 Last = TRotationBy90.eRotate270;
}
