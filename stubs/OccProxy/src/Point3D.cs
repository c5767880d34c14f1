using System;

// Stand-in for OccProxy.Point3D (part 267): a point in space.
namespace OccProxy
{
    public class Point3D : IDisposable
    {
        private readonly double x;
        private readonly double y;

        internal Point3D(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X() => x;

        public double Y() => y;

        public void Dispose()
        {
        }
    }
}
