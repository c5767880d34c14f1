// Stand-in for ADOCCWrapper's shape manager (see NativeKernel.cs): the kernel's modelling calls
// (primitives, faces, sweeps, booleans, fillets, transformations), not made without the kernel.
namespace ADOCCWrapper
{
    public class ShapeManager
    {
        /// <summary>
        /// In this stub the constructor always throws the DllNotFoundException from
        /// NativeKernel.Missing, so no ShapeManager is ever made and none of the calls below can
        /// run. The wrapper's class is made over the loaded kernel and does the modelling.
        /// </summary>
        public ShapeManager() => throw NativeKernel.Missing();

        public OCCShape CreateVertex(double x, double y, double z) => throw NativeKernel.Missing();
        public OCCShape CreateEdgeLine(Point3D start, Point3D end) => throw NativeKernel.Missing();
        public OCCShape CreateEdgeArc(Point3D start, Point3D middle, Point3D end) => throw NativeKernel.Missing();
        public OCCShape CreateEdgeArc(Point3D center, double radius, double startAngle, double endAngle, Vec3D normal) => throw NativeKernel.Missing();
        public OCCShape CreateCircle(Point3D center, double radius, Vec3D normal) => throw NativeKernel.Missing();
        public OCCShape CreateWire(ShapeList edges) => throw NativeKernel.Missing();
        public OCCShape CreateFace(PointList outline) => throw NativeKernel.Missing();
        public OCCShape CreateFace(OCCShape wire) => throw NativeKernel.Missing();
        public OCCShape CreateBox(double xSize, double ySize, double zSize) => throw NativeKernel.Missing();
        public OCCShape CreateCylinder(double radius, double height) => throw NativeKernel.Missing();
        public OCCShape CreateCylinder(Point3D axisOrigin, double radius, Vec3D axis) => throw NativeKernel.Missing();
        public OCCShape CreateSphere(double radius) => throw NativeKernel.Missing();
        public OCCShape CreatePrism(OCCShape face, Vec3D direction) => throw NativeKernel.Missing();
        public OCCShape CreateDraftShape(OCCShape face, Vec3D direction, double draftAngle) => throw NativeKernel.Missing();
        public OCCShape CreateRevolution(OCCShape face, Vec3D axis) => throw NativeKernel.Missing();
        public OCCShape CreatePipe(OCCShape profile, OCCShape spine) => throw NativeKernel.Missing();
        public OCCShape CreateCompound() => throw NativeKernel.Missing();
        public OCCShape CreateCopy(OCCShape shape) => throw NativeKernel.Missing();
        public OCCShape CreateBoolShape(OCCShape first, OCCShape second, BooleanOperation operation) => throw NativeKernel.Missing();
        public void AddToMainShape(OCCShape main, OCCShape part) => throw NativeKernel.Missing();
        public bool TransformShape(OCCShape shape, Transform transform) => throw NativeKernel.Missing();
        public OCCShape FilletShape(OCCShape shape, double radius) => throw NativeKernel.Missing();
        public OCCShape GetFaceFromBox(OCCShape box, BoxFace face) => throw NativeKernel.Missing();
        public OCCBnd_Box GetBoundBox(OCCShape shape) => throw NativeKernel.Missing();
        public bool IsValid(OCCShape shape) => throw NativeKernel.Missing();
        public void SaveToBrepFile(OCCShape shape, string fileName) => throw NativeKernel.Missing();
    }
}
