/*
 * Converts the drawing items of a graphical comment thread to and from a JSON document that holds
 * an Items array. JsonParseDrawings reads such a document into PolylineDrawingItem objects, and
 * GetDrawingsJson writes one from a thread's items. Both map the enum item type and line size to
 * integers and the color to an HTML color string, so polylines survive the round trip. Item types
 * other than polyline are dropped in both directions.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.Serialization.JSONs.Drawing;
using Melnotro.Comments.Helpers;
using Newtonsoft.Json;
using Rt_Comments.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Melnotro.Comments.DataProvider.Serialization
{
    public static class DataSerializeExtensions
    {
        /// <summary>
        /// Runs lazily as an iterator, so nothing is parsed until the result is enumerated; a null
        /// or empty string yields no items.
        /// </summary>
        public static IEnumerable<DrawingItem> JsonParseDrawings(this string drawing)
        {
            if (string.IsNullOrEmpty(drawing))
                yield break;
            var drawings = JsonConvert.DeserializeObject<JSONDrawing>(drawing);
            // The null-conditional turns a null deserialization result into a null Items value
            // here rather than an exception.
            foreach (JSONDrawingItem di in (drawings?.Items).AsEmptyIfNull())
            {
                switch ((TDrawingItemType)di.Type)
                {
                    case TDrawingItemType.ditPolyline:
                        var vertices = di.Vertices.Select(v => new Point(v.X, v.Y));
                        yield return new PolylineDrawingItem(vertices)
                        {
                            ItemType = TDrawingItemType.ditPolyline,
                            Color = ColorTranslator.FromHtml(di.Color),
                            LineSize = (TDrawingLineSize)di.LineSize,
                            AreaTop = di.AreaTop,
                            AreaLeft = di.AreaLeft,
                            AreaBottom = di.AreaBottom,
                            AreaRight = di.AreaRight,
                        };
                        break;
                    default:
                        break;
                }              
            }
        }

        public static string GetDrawingsJson(this CommentThreadGraphical thread)
        {
            // A thread with no drawing items returns null, not a JSON document with an empty
            // array.
            if (!thread.DrawingItems.Any())
                return null;
            var drawingItems = new List<JSONDrawingItem>();
            foreach (var dr in thread.DrawingItems)
            {
                switch (dr)
                {
                    // Vertices are copied into an array below, so the JSON holds the coordinates
                    // as they are at call time.
                    case PolylineDrawingItem polyline:
                        var vertices = polyline.Vertices.Select(v=>new JSONPoint{X = v.X, Y = v.Y});
                        drawingItems.Add(new JSONDrawingItem
                        {
                            Type = (int)dr.ItemType, 
                            Color = ColorTranslator.ToHtml(dr.Color),
                            LineSize = (int)dr.LineSize, 
                            Vertices = vertices.ToArray(),
                            AreaTop = dr.AreaTop, 
                            AreaLeft = dr.AreaLeft, 
                            AreaBottom = dr.AreaBottom, 
                            AreaRight = dr.AreaRight
                        });
                        break;
                }
            }
            var jsonDrawings = new JSONDrawing { Items = drawingItems.ToArray() };
            return JsonConvert.SerializeObject(jsonDrawings);
        }
    }
}
