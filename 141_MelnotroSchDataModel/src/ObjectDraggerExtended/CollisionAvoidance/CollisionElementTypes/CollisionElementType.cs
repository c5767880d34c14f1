/*
 * Kinds of element a collision can involve; component is explicitly zero.
 */
namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes
{
    public enum CollisionElementType
    {
        CollisionComponent = 0,
        CollisionFunctionalBlock,
        CollisionFunctionalPort,
        CollisionWire,
    }
}
