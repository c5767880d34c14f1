/*
 * Implements the clip result types. ClipResultItem holds one result shape with its hole flag and a
 * flag saying whether the shape is a source shape passed through. ClipResultShapes presents a list
 * of such items as an IPCB_PolygonalShapesWithHoles, and PolyShapeClip_ClipResult is the public
 * factory for both. The original-shape flag decides whether disposing an item also disposes its
 * shape.
 */
using System;
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.PolygonClipper;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
  internal sealed class ClipResultItem : Disposable, IPolyShapeClipResultItem
  {
    private PolygonalShape FShape = null;
    private Boolean FIsHole;
    private Boolean FIsOriginalShape;
    private Polygon FAsGPC;

    public PolygonalShape GetShape()
    {
      return FShape;
    }

    public Boolean GetIsHole()
    {
      return FIsHole;
    }

    public void SetIsHole(Boolean aData)
    {
      FIsHole = aData;
    }

    public Boolean GetIsOriginalShape()
    {
      return FIsOriginalShape;
    }

    /// <summary>
    /// Built on first request and kept, so later calls return the same Polygon; a later change to
    /// the shape does not show up in it.
    /// </summary>
    public Polygon GetAsGPC()
    {
      if (FAsGPC == null)
      {
        FAsGPC = PolyToolsGraphicalView.CreateGPCPolygonFromPolygonalShape(FShape, 5000);
      }
      return FAsGPC;
    }

    public ClipResultItem(PolygonalShape aShape, Boolean aIsHole, Boolean aIsOriginalShape)
    {
      FShape = aShape;
      FIsHole = aIsHole;
      FIsOriginalShape = aIsOriginalShape;
      FAsGPC = null;
    }

    public ClipResultItem()
    {
    }

    protected override void Dispose(bool disposing)
    {
      // Original shapes belong to the caller, so only shapes produced by clipping are disposed
      // here.
      if (!FIsOriginalShape)
        FShape?.Dispose();
      base.Dispose(disposing);
    }
  }

  internal sealed class ClipResultShapes : RT_PCB.IPCB_PolygonalShapesWithHoles
  {
    private List<IPolyShapeClipResultItem> FClipResult = null;

    private Int32 GetState_ShapeCount()
    {
      return FClipResult.Count;
    }

    private RT_PCB.IPCB_PolygonalShape GetState_Shape(int i)
    {
      // An item whose shape does not expose the interface yields null instead of a shape.
      if (!PCBInterfaceSupport.ObjectSupports<RT_PCB.IPCB_PolygonalShape>(FClipResult[i].GetShape(), out RT_PCB.IPCB_PolygonalShape lShape))
        lShape = null;

      return lShape;
    }

    private Boolean GetState_ShapeIsHole(int i)
    {
      return FClipResult[i].GetIsHole();
    }

    /// <summary>
    /// Holds the caller's list reference itself, so items added or removed later show through the
    /// count and indices.
    /// </summary>
    public ClipResultShapes(List<IPolyShapeClipResultItem> aClipResult)
    {
      FClipResult = aClipResult;
    }

    public ClipResultShapes()
    {
    }

    Int32 RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_ShapeCount()
    {
      return GetState_ShapeCount();
    }

    RT_PCB.IPCB_PolygonalShape RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_Shape(Int32 I)
    {
      return GetState_Shape(I);
    }

    Boolean RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_ShapeIsHole(Int32 I)
    {
      return GetState_ShapeIsHole(I);
    }
  }

  public static class PolyShapeClip_ClipResult
  {
    public static IPolyShapeClipResultItem CreatePolyShapeClipResultItem(PolygonalShape aShape, Boolean aIsHole, Boolean aIsOriginalShape)
    {
      return new ClipResultItem(aShape, aIsHole, aIsOriginalShape);
    }

    /// <summary>
    /// The interface shape is copied via PolyshapeReplicate, so the item holds its own
    /// PolygonalShape.
    /// </summary>
    public static IPolyShapeClipResultItem CreatePolyShapeClipResultItem(RT_PCB.IPCB_PolygonalShape aShape, Boolean aIsHole, Boolean aIsOriginalShape)
    {
      return new ClipResultItem(PolyShapeClip_Utils.PolyshapeReplicate(aShape), aIsHole, aIsOriginalShape);
    }

    /// <summary>
    /// Returns true as soon as one item has a non-null shape with at least one point; null, empty,
    /// or all-pointless lists give false.
    /// </summary>
    public static Boolean IsValidClipResult(IList<IPolyShapeClipResultItem> aClipResult)
    {
      if ((aClipResult != null) && (aClipResult.Count > 0))
      {
        for (Int32 i = 0, iC = aClipResult.Count; i < iC; i++)
        {
          PolygonalShape lPoly = aClipResult[i].GetShape();
          if ((lPoly != null) && lPoly.PointCount > 0)
            return true;
        }
      }

      return false;
    }

    public static RT_PCB.IPCB_PolygonalShapesWithHoles CreateClipResult(List<IPolyShapeClipResultItem> aClipResult)
    {
      return new ClipResultShapes(aClipResult);
    }
  }
}
