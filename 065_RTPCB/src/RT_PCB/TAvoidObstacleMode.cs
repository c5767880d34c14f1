/*
 * Defines a three-value byte enum of obstacle-avoidance modes, numbered 0 to 2, with First and
 * Last bounds.
 */
namespace RT_PCB
{
    public enum TAvoidObstacleMode : byte
    {
        avIgnore = 0,
        avAvoidSnap = 1,
        avAvoid = 2
    }

    public static class TAvoidObstacleModeConsts
    {
        public const TAvoidObstacleMode First = TAvoidObstacleMode.avIgnore;
        public const TAvoidObstacleMode Last = TAvoidObstacleMode.avAvoid;
    }
}
