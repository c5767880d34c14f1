// Stand-in for ADOCCWrapper's shape (see NativeKernel.cs): a kernel shape, not made without the kernel.
namespace ADOCCWrapper
{
    public class OCCShape
    {
        public OCCShape() => throw NativeKernel.Missing();
    }
}
