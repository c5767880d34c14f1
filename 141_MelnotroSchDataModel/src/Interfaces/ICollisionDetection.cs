/*
 * Collision lookup contract: gather a document's collidable elements keyed by string, then pass
 * that same map to TrimCollisionInfo, which drops the listed keys and returns CollisionElements.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Interfaces;

public interface ICollisionDetection
{
    public Dictionary<string, CollisionData> DocumentCollisionAbleElements(ISchDocument document);
    public CollisionElements TrimCollisionInfo(Dictionary<string, CollisionData> collisionInfo, HashSet<string> elementsToOmit);
}
