/*
 * Direction from which a collision hits, with zero meaning no hit, plus combined-side and point
 * cases.
 */
namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes
{
    public enum CollisionVector
    {
        NoHit = 0,
        HitFromBottom,
        HitFromTop,
        HitFromLeft,
        HitFromRight,
        HitFromBottomTop,
        HitFromLeftRight,
        PointWireCenter,
        PointNetPort
}
}
