// Stand-in for ADOCCWrapper's document (see NativeKernel.cs): the kernel's assembly document that
// names and colours shapes and writes STEP files, not made without the kernel.
namespace ADOCCWrapper
{
    public class OCCDocument
    {
        public OCCDocument() => throw NativeKernel.Missing();

        public OCCShape CreateAssembly(string name) => throw NativeKernel.Missing();

        public bool AddShape(OCCShape assembly, OCCShape shape, Transform location) => throw NativeKernel.Missing();

        public bool AddShape(OCCShape shape) => throw NativeKernel.Missing();

        public bool AddShape(OCCShape shape, string name, double red, double green, double blue) => throw NativeKernel.Missing();

        public void SetShapeName(OCCShape shape, string name) => throw NativeKernel.Missing();

        public void SetShapeColor(OCCShape shape, double red, double green, double blue) => throw NativeKernel.Missing();

        public void SetFaceColor(OCCShape shape, OCCBnd_Box faceBox, double red, double green, double blue) => throw NativeKernel.Missing();

        public bool ExportToStep(string fileName) => throw NativeKernel.Missing();
    }
}
