// Stand-in for ADOCCWrapper's list of points (see NativeKernel.cs), not made without the kernel.
using System.Collections;
using System.Collections.Generic;

namespace ADOCCWrapper
{
    public class PointList : IEnumerable<Point3D>
    {
        public PointList() => throw NativeKernel.Missing();

        public void Add(Point3D point) => throw NativeKernel.Missing();

        public IEnumerator<Point3D> GetEnumerator() => throw NativeKernel.Missing();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
