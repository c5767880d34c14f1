/*
 * Wraps a polyline drawing item and keeps a local list of vertex points copied from the model at
 * construction. AddVertex appends to both the model and the local list, then grows the item's
 * bounding area to include the new point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Melnotro.Comments.Contracts.Model;
using Basic;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;

internal class PolylineDrawingItemAdapter: DrawingItemAdapter<PolylineDrawingItem>,
    IPolylineDrawingItem
{
    /// <summary>
    /// Snapshot of the model's vertices as points; it stays aligned only while vertices are added
    /// through AddVertex.
    /// </summary>
    private readonly List<TPoint> vertices;

    public PolylineDrawingItemAdapter(PolylineDrawingItem adaptedObject) : base(adaptedObject)
    {
        vertices = AdaptedObject.Vertices.Select(v => new TPoint { X = v.X, Y = v.Y }).ToList();
    }

    public int GetVerticesCount()
    {
        return vertices.Count;
    }

    public TPoint GetVertex(int index)
    {
        return vertices[index];
    }

    public void AddVertex(TPoint point)
    {
        var nativePoint = new Point(point.X, point.Y);
        AdaptedObject.AddVertex(nativePoint);
        vertices.Add(point);

        // Top keeps the largest Y and bottom the smallest. For example, with area top 10, bottom
        // 2, left 0, right 5, adding (8, 12) gives top 12, bottom 2, left 0, right 8.
        if (AdaptedObject.IsAreaDefined)
        {
            AdaptedObject.AreaTop = System.Math.Max(AdaptedObject.AreaTop, nativePoint.Y);
            AdaptedObject.AreaLeft = System.Math.Min(AdaptedObject.AreaLeft, nativePoint.X);
            AdaptedObject.AreaBottom = System.Math.Min(AdaptedObject.AreaBottom, nativePoint.Y);
            AdaptedObject.AreaRight = System.Math.Max(AdaptedObject.AreaRight, nativePoint.X);

        }
        else
        {
            // The first point sets a zero-size area at that point.
            AdaptedObject.AreaTop = nativePoint.Y;
            AdaptedObject.AreaLeft = nativePoint.X;
            AdaptedObject.AreaBottom = nativePoint.Y;
            AdaptedObject.AreaRight = nativePoint.X;
        }
    }
}
