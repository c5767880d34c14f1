// Stand-in for Teigha.Geometry (ODA's Teigha .NET): the 3D point entities are placed at.
namespace Teigha.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }
}
