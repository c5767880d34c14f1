// Stand-in for ADOCCWrapper's vector (see NativeKernel.cs): a kernel vector, not made without the kernel.
namespace ADOCCWrapper
{
    public class Vec3D
    {
        public Vec3D(double x, double y, double z) => throw NativeKernel.Missing();
    }
}
