// Stand-in for ADOCCWrapper's point (see NativeKernel.cs): a kernel point, not made without the kernel.
namespace ADOCCWrapper
{
    public class Point3D
    {
        public Point3D() => throw NativeKernel.Missing();

        public Point3D(double x, double y, double z) => throw NativeKernel.Missing();

        public double X() => throw NativeKernel.Missing();
    }
}
