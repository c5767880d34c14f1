// Stands in for the native host program's PCB contours (RT_PCB.IPCB_Contour, what the editor's contour factory makes)
// and its contour maker (IPCB_ContourMaker) as the importers build shapes from them: a contour is a ring of points in
// memory, its area the area they enclose; the maker adds an arc to a contour as points along it, one every
// ArcStep degrees from its start angle to its end angle (turning clockwise when it says so).
using System;
using System.Collections.Generic;
using System.Linq;
using RT_PCB;

namespace Host.Pcb
{
    public static class HostPcbContours
    {
        private const Double ArcStep = 5;

        /// <summary>A new empty contour.</summary>
        public static IPCB_Contour NewContour()
        {
            var points = new List<(Int32 X, Int32 Y)>();
            return HostObject.Of<IPCB_Contour>(new Dictionary<String, Func<Object[], Object>>
            {
                ["AddPoint"] = a => { points.Add(((Int32)a[0], (Int32)a[1])); return null; },
                ["GetState_Count"] = a => points.Count,
                ["GetState_PointX"] = a => points[(Int32)a[0]].X,
                ["GetState_PointY"] = a => points[(Int32)a[0]].Y,
                ["Clear"] = a => { points.Clear(); return null; },
                ["GetState_Area"] = a => Math.Abs(points.Select((p, i) => (Double)p.X * points[(i + 1) % points.Count].Y - (Double)points[(i + 1) % points.Count].X * p.Y).Sum()) / 2,
            });
        }

        public static IPCB_ContourMaker Maker { get; } = HostObject.Of<IPCB_ContourMaker>(new Dictionary<String, Func<Object[], Object>>
        {
            ["AddArcToContour"] = a =>
            {
                Double start = (Double)a[1], end = (Double)a[2];
                Int32 x = (Int32)a[3], y = (Int32)a[4], radius = (Int32)a[5];
                // The sweep from start to end in the arc's direction.
                var sweep = end - start;
                if ((Boolean)a[6] && sweep > 0)
                    sweep -= 360;
                else if (!(Boolean)a[6] && sweep < 0)
                    sweep += 360;
                var steps = Math.Max(1, (Int32)Math.Ceiling(Math.Abs(sweep) / ArcStep));
                var contour = (IPCB_Contour)a[0];
                for (var i = 0; i <= steps; i++)
                {
                    var angle = (start + sweep * i / steps) * Math.PI / 180;
                    contour.AddPoint(x + (Int32)Math.Round(radius * Math.Cos(angle)), y + (Int32)Math.Round(radius * Math.Sin(angle)));
                }
                return null;
            },
        });
    }
}
