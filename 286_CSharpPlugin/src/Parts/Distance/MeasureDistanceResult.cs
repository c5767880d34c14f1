using System;
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Parts.Distance
{
    /// <summary>
    /// A point of the 3D viewer's world (a measured distance's end).
    /// </summary>
    public class Point3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3D(ImportedPoint3D imported) : this(imported.X, imported.Y, imported.Z) { }

        public static Point3D GetMiddlePoint(Point3D a, Point3D b) =>
            new Point3D((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2);

        public static double GetDistance(Point3D a, Point3D b) =>
            Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y) + (b.Z - a.Z) * (b.Z - a.Z));
    }

    /// <summary>
    /// One end of a measured distance: a part's component (0: the board itself) and face.
    /// </summary>
    public class DistanceItem
    {
        public int SuperassemblyUID { get; set; }
        public int ComponentUID { get; set; }
        public int FaceNum { get; set; }

        public DistanceItem(ImportedDistanceItem imported)
        {
            SuperassemblyUID = imported.SuperassemblyUID;
            ComponentUID = imported.ComponentUID;
            FaceNum = imported.FaceNum;
        }
    }

    /// <summary>
    /// A distance the 3D viewer measured (Command_MeasureDistance): between which items, how far,
    /// and the nearest points on each.
    /// </summary>
    public class MeasureDistanceResult
    {
        public DistanceItem ItemA { get; set; }
        public DistanceItem ItemB { get; set; }
        public double Distance { get; set; }
        public Point3D P0 { get; set; }
        public Point3D P1 { get; set; }

        public MeasureDistanceResult(ImportedMeasureDistanceResult imported)
        {
            ItemA = new DistanceItem(imported.ItemA);
            ItemB = new DistanceItem(imported.ItemB);
            Distance = imported.Distance;
            P0 = new Point3D(imported.P0);
            P1 = new Point3D(imported.P1);
        }
    }
}
