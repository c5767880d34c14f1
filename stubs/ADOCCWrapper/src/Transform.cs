// Stand-in for ADOCCWrapper's transformation (see NativeKernel.cs): a kernel transformation, not
// made without the kernel.
namespace ADOCCWrapper
{
    public class Transform
    {
        public Transform() => throw NativeKernel.Missing();

        public void SetTranslate(Vec3D offset) => throw NativeKernel.Missing();

        public void SetTranslate(Point3D from, Point3D to) => throw NativeKernel.Missing();

        public void SetMirrorByPlane(Point3D origin, Vec3D normal) => throw NativeKernel.Missing();

        public void SetRotate(Point3D origin, Vec3D axis, double angle) => throw NativeKernel.Missing();

        public void Multiply(Transform other) => throw NativeKernel.Missing();
    }
}
