// Stand-in for ADOCCWrapper's bounding box (see NativeKernel.cs): a kernel box, not made without the kernel.
namespace ADOCCWrapper
{
    public class OCCBnd_Box
    {
        private OCCBnd_Box() => throw NativeKernel.Missing();

        public double MinX() => throw NativeKernel.Missing();
        public double MinY() => throw NativeKernel.Missing();
        public double MinZ() => throw NativeKernel.Missing();
        public double MaxX() => throw NativeKernel.Missing();
        public double MaxY() => throw NativeKernel.Missing();
        public double MaxZ() => throw NativeKernel.Missing();
    }
}
