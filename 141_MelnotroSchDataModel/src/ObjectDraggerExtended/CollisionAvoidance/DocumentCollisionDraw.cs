/*
 * Draws collision items as rectangles in a schematic view for visual checking and later removes
 * them. DrawCollision creates, registers and inverts one rectangle per rect, per point and per
 * segment, and records each; UnDrawCollisions unregisters them and resets the record, which must
 * happen before DrawCollision will draw again.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance
{
  public class DocumentCollisionDraw
  {
    private const uint DebugColor = 0xFF0000FF;

    private ISchDocument doc;
    private int gridSize;
    /// <summary>
    /// Null means nothing is drawn; non-null marks a drawing as active and holds every rectangle to
    /// remove.
    /// </summary>
    private List<IGraphicalObject> collisionElementsDrawn;

    public enum CollisionDrawType
    {
      Rect,
      Point,
      Segment,
    }
    
    public DocumentCollisionDraw(ISchDocument document, int gridSize)
    {
      doc = document;
      this.gridSize = gridSize;
    }

    public void DrawCollision(ISCH_GraphicalViewInterface aView, HashSet<CollisionData> collisionElements,
      params CollisionDrawType[] filter)
    {
      // A second call while a drawing is active does nothing. PointSegmentCollisionData items
      // match none of the checks below and are not drawn.
      if (collisionElements == null || collisionElementsDrawn != null)
      {
        return;
      }

      collisionElementsDrawn = new List<IGraphicalObject>();
      // Integer division: with gridSize 10, pointMod is 3 and a point at (100, 50) becomes the box
      // (97, 47) to (103, 53).
      int pointMod = gridSize / 3;
      foreach (CollisionData collisionElement in collisionElements)
      {
        // Rects
        if (collisionElement is RectCollisionData rectData && ShouldDraw(CollisionDrawType.Rect))
        {
          Basic.TCoordRect location = rectData.BoundRect;
          AddRectDraw(location.Location1, location.Location2);
        }

        // Points
        if (collisionElement is PointCollisionData pointData && ShouldDraw(CollisionDrawType.Point))
        {
          foreach (var point in pointData.Points)
          {
            var modLocation = new TLocation { X = point.X - pointMod, Y = point.Y - pointMod };
            AddRectDraw(modLocation, new TLocation { X = point.X + pointMod, Y = point.Y + pointMod });
          }
        }

        // Segments
        if (collisionElement is SegmentCollisionData segmentData && ShouldDraw(CollisionDrawType.Segment))
        {
          foreach (var segment in segmentData.Segments)
          {
            var (start, end) = segment;
            var modLocation = new TLocation { X = start.X - pointMod, Y = start.Y - pointMod };
            // Pads the segment's bounding box by pointMod on each side. This assumes start is the
            // lower-left end. A segment given in the other order gives a box shrunk by the padding
            // instead.
            AddRectDraw(modLocation, new TLocation { X = end.X + pointMod, Y = end.Y + pointMod });
          }
        }
      }

      return;

      // Each rectangle lives in the document's container and is registered there, so it must be
      // removed through UnDrawCollisions.
      void AddRectDraw(TLocation loc1, TLocation loc2)
      {
        var debugRect = SchRectangle.Create(
          new SchDataRectangle((Rt_Schematic.ISch_BasicContainer)doc.GetState_Container(), TObjectId.eRectangle));
        debugRect.SetState_Location(loc1);
        debugRect.SetState_Corner(loc2);
        debugRect.SetState_Color(DebugColor);
        doc.I_RegisterInDocument(debugRect);
        aView.DrawInverted(debugRect);
        collisionElementsDrawn.Add(debugRect);
      }

      // Calling with no filter arguments gives an empty array, so nothing is drawn but the empty
      // record still blocks later calls until undrawn.
      bool ShouldDraw(CollisionDrawType type) => filter != null && filter.Contains(type);
    }

    public void UnDrawCollisions()
    {
      if (collisionElementsDrawn == null)
      {
        return;
      }

      foreach (var d in collisionElementsDrawn)
      {
        doc.I_UnRegisterFromDocument(d);
        d.GraphicallyInvalidate();
        d.SetEnableDraw(false);
      }

      collisionElementsDrawn.Clear();
      // Setting null, not just clearing, is what lets the next DrawCollision proceed.
      collisionElementsDrawn = null;
    }
  }
}
