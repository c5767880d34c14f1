/*
 * Stores quarter-turn rotations as bytes 0 to 3, where the value times 90 gives the
 * counter-clockwise angle, for example orCcw270 = 3 for 270 degrees.
 */
namespace RT_Draftsman;

public enum TOrthogonalRotation : byte
{
    orCcw0 = 0,
    orCcw90 = 1,
    orCcw180 = 2,
    orCcw270 = 3,
}

public static class TOrthogonalRotationConsts
{
    public const TOrthogonalRotation First = TOrthogonalRotation.orCcw0;
    public const TOrthogonalRotation Last = TOrthogonalRotation.orCcw270;
}
