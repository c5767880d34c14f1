/*
 * Builds collision data from a schematic document and condenses it for queries.
 * DocumentCollisionAbleElements walks the document's first-level spatial objects into a dictionary
 * keyed by unique id; TrimCollisionInfo then drops omitted keys and sorts the rest into the rect,
 * segment and point sets of a CollisionElements, discarding points that lie inside any kept rect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance
{
  public class DocumentCollisionDetection : ICollisionDetection
  {
    /// <summary>Extract relevant information about schematic document objects relevant for collision avoidance</summary>
    /// <param name="document">Schematic document to extract items</param>
    /// <returns>All items relevant for collision avoidance</returns>
    public Dictionary<string, CollisionData> DocumentCollisionAbleElements(ISchDocument document)
    {
      var toReturn = new Dictionary<string, CollisionData>();
      // Only first-level objects of the spatial set are visited; objects of other kinds fall
      // through the switch and are not recorded.
      var iterator = new SchIterator(document, TLookupDepth.eLookupFirstLevel,
        new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray));

      foreach (IGraphicalObject graphicalObject in iterator.GetObjects<IGraphicalObject>())
      {
        var uniqueId = graphicalObject.GetState_UniqueId();
        // Cases are tried in order, so an object matching more than one interface takes the first
        // matching case. Dictionary.Add throws if two objects report the same unique id.
        switch (graphicalObject)
        {
          case ISch_Component component:
            TCoordRect component_rect = component.BoundingRectangle_Full();
            toReturn.Add(uniqueId, new RectCollisionData(CollisionElementType.CollisionComponent, uniqueId,
              component_rect));
            break;
          
          case ISch_FunctionalBlock sch_FunctionalBlock:
            TCoordRect fb_rect = sch_FunctionalBlock.BoundingRectangle_Full();
            toReturn.Add(uniqueId, new RectCollisionData(CollisionElementType.CollisionFunctionalBlock, uniqueId,
              fb_rect));
            break;
          
          case IWire wire:
            var collisionElementWire = new PointSegmentCollisionData(CollisionElementType.CollisionWire, uniqueId,
              wire.GetLocations().ToList(), wire.GetSegments().ToList());
            toReturn.Add(uniqueId, collisionElementWire);
            break;
        }
      }

      return toReturn;
    }

    
    /// <summary>Add collision elements in to a view, remove ignored collision data elements and optimize collision points</summary>
    /// <param name="collisionInfo">Collision element data dictionary</param>
    /// <param name="elementsToOmit">Dictionary key (unique id) of collision elements to omit</param>
    /// <returns>Optimized dataset suitable for collision detection</returns>
    public CollisionElements TrimCollisionInfo(Dictionary<string, CollisionData> collisionInfo,
      HashSet<string> elementsToOmit)
    {
      var toReturn = new CollisionElements();
      var pointCollisionData = new Dictionary<string, IPointCollisionData>();
      var allRects = new List<TCoordRect>();
      foreach (var info in collisionInfo)
      {
        // A null elementsToOmit yields null here, and == true treats that as not omitted, so
        // nothing is skipped.
        if (elementsToOmit?.Contains(info.Key) == true)
        {
          continue;
        }

        var collisionType = info.Value.CollisionType;
        // The tests are not exclusive: a wire item passes both the point and segment checks and
        // lands in both places.
        if (info.Value is RectCollisionData rectData)
        {
          allRects.Add(rectData.BoundRect);
          toReturn.Rects.Add(rectData);
        }

        if (info.Value is IPointCollisionData pointElement)
        {
          pointCollisionData.Add(info.Key, pointElement);
        }

        if (info.Value is ISegmentCollisionData segmentData)
        {
          toReturn.Segments.Add(new SegmentCollisionData(collisionType, info.Key, segmentData.Segments.ToList()));
        }
      }

      // Point filtering runs after the loop so allRects holds every kept rect whatever the
      // dictionary order. Example: a wire with three locations, one inside a component's rect,
      // becomes a PointCollisionData with the other two; if all three were inside, no point item
      // is added for that wire.
      if (pointCollisionData.Count > 0)
      {
        foreach (var segmentPoint in pointCollisionData.ToList())
        {
          var points = segmentPoint.Value.Points.Where(p =>
            !(allRects.Any(r => GeometryUtils.LocationInsideRectFast(p, r)))).ToList();
          if (points.Count > 0)
          {
            toReturn.Points.Add(new PointCollisionData(segmentPoint.Value.CollisionType, segmentPoint.Key, points));
          }
        }
      }

      return toReturn;
    }
  }
}
