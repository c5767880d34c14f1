// Stand-in for ADOCCWrapper's list of shapes (see NativeKernel.cs), not made without the kernel.
namespace ADOCCWrapper
{
    public class ShapeList
    {
        public ShapeList() => throw NativeKernel.Missing();

        public void Add(OCCShape shape) => throw NativeKernel.Missing();
    }
}
