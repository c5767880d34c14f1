/*
 * Point-based collision data: an element type with a list of locations that can be replaced
 * wholesale.
 */
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes
{
    public interface IPointCollisionData
    {
        CollisionElementType CollisionType { get; }
        List<TLocation> Points { get; }
        void ReplacePoints(List<TLocation> toReplace);
    }
}
