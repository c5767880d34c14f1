/*
 * Every native entry point of the OccProxy wrapper is a static method here whose body throws the
 * exception KernelMissing builds, so no constructor returns a pointer, no getter returns a value,
 * and no list, shape, document or transform ever exists on the native side. The class holds no
 * state: each call stands alone and call order makes no difference, because the first call to any
 * method already throws.
 */
using System;
using System.Runtime.InteropServices;

// Stand-in for the native half of part 267's OccProxy wrapper: the OpenCascade geometry kernel
// (a whole engine, not in this build). Every call refuses as the wrapper does when the kernel's
// library cannot be loaded, so the callers' own error paths run (141 logs a failed STEP export
// and reads no 3D model outline).
namespace OccProxy
{
    public static class OccProxyPINVOKE
    {
        /// <summary>
        /// SWIG's generated class keeps a per-thread exception that native code can set and that
        /// the wrappers check and clear after each call. Nothing can set one here, so Pending is
        /// always false and Retrieve always returns null.
        /// </summary>
        public static class SWIGPendingException
        {
            public static bool Pending => false;

            public static Exception Retrieve() => null;
        }

        /// <summary>
        /// In the generated class the entry points are extern P/Invoke methods that run native
        /// code, and the runtime throws DllNotFoundException only when the library cannot be
        /// loaded. Here every method ignores its arguments and throws a new DllNotFoundException
        /// from this helper. That includes the delete_ methods, so freeing a handle throws as well.
        /// </summary>
        private static DllNotFoundException KernelMissing()
        {
            return new DllNotFoundException("The OpenCascade kernel behind OccProxy is not in this build.");
        }

        public static global::System.IntPtr new_CSpline() => throw KernelMissing();
        public static void delete_CSpline(HandleRef self) => throw KernelMissing();
        public static void CSpline_NewNurbsCurve(HandleRef self, int dimension, bool rational, int degree, HandleRef controlPoints, HandleRef weights, HandleRef knots, HandleRef multiplicities) => throw KernelMissing();
        public static void CSpline_Evaluate(HandleRef self, double parameter, HandleRef point) => throw KernelMissing();
        public static global::System.IntPtr new_DoubleList() => throw KernelMissing();
        public static void delete_DoubleList(HandleRef self) => throw KernelMissing();
        public static void DoubleList_Add(HandleRef self, double x) => throw KernelMissing();
        public static global::System.IntPtr new_LongList() => throw KernelMissing();
        public static void delete_LongList(HandleRef self) => throw KernelMissing();
        public static void LongList_Add(HandleRef self, int x) => throw KernelMissing();
        public static global::System.IntPtr GeomCurveList_getitem(HandleRef self, int index) => throw KernelMissing();
        public static uint GeomCurveList_size(HandleRef self) => throw KernelMissing();
        public static bool OCCDocument_AddShape__SWIG_0(HandleRef self, HandleRef shape) => throw KernelMissing();
        public static bool OCCDocument_AddShape__SWIG_1(HandleRef self, HandleRef shape, string name, double r, double g, double b) => throw KernelMissing();
        public static bool OCCDocument_AddShape__SWIG_2(HandleRef self, HandleRef assembly, HandleRef shape, HandleRef transform) => throw KernelMissing();
        public static global::System.IntPtr OCCDocument_CreateAssembly(HandleRef self, string assemblyName) => throw KernelMissing();
        public static bool OCCDocument_DeleteShape(HandleRef self, HandleRef shape) => throw KernelMissing();
        public static bool OCCDocument_ExportToBrep(HandleRef self, string fileName) => throw KernelMissing();
        public static bool OCCDocument_ExportToParasolid(HandleRef self, string fileName) => throw KernelMissing();
        public static bool OCCDocument_ExportToStep(HandleRef self, string fileName) => throw KernelMissing();
        public static global::System.IntPtr OCCDocument_GetFreeShapeLabels(HandleRef self) => throw KernelMissing();
        public static string OCCDocument_GetLabelName(HandleRef self, string label) => throw KernelMissing();
        public static global::System.IntPtr OCCDocument_GetShape(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCDocument_GetShapeByLabel(HandleRef self, string label) => throw KernelMissing();
        public static global::System.IntPtr OCCDocument_GetShapeByLabelName(HandleRef self, string labelName) => throw KernelMissing();
        public static global::System.IntPtr OCCDocument_GetTopLevelShapeLabels(HandleRef self) => throw KernelMissing();
        public static bool OCCDocument_LoadFromStep(HandleRef self, string fileName) => throw KernelMissing();
        public static void OCCDocument_SetShapeColor(HandleRef self, HandleRef shape, double r, double g, double b) => throw KernelMissing();
        public static void OCCDocument_SetShapeName(HandleRef self, HandleRef shape, string name) => throw KernelMissing();
        public static double OCCGeomCurve_FirstParameter(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCGeomCurve_GetCircle(HandleRef self) => throw KernelMissing();
        public static int OCCGeomCurve_GetCurveType(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCGeomCurve_GetPoint(HandleRef self, double U) => throw KernelMissing();
        public static void OCCGeomCurve_Init__SWIG_0(HandleRef self, HandleRef curve) => throw KernelMissing();
        public static void OCCGeomCurve_Init__SWIG_1(HandleRef self, HandleRef curve, double first, double last) => throw KernelMissing();
        public static double OCCGeomCurve_LastParameter(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCGeomCurve_Tesselate__SWIG_0(HandleRef self, double deflection, double angularDeflection) => throw KernelMissing();
        public static global::System.IntPtr OCCGeomCurve_Tesselate__SWIG_1(HandleRef self, double deflection) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Clone(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Edge_GetCurve(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Edge_SWIGUpcast(global::System.IntPtr cPtr) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Explorer_Current(HandleRef self) => throw KernelMissing();
        public static bool OCCShape_Explorer_More(HandleRef self) => throw KernelMissing();
        public static void OCCShape_Explorer_Next(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Face_GetGeomPlane(HandleRef self) => throw KernelMissing();
        public static int OCCShape_Face_GetOCCSurfaceType(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Face_SWIGUpcast(global::System.IntPtr cPtr) => throw KernelMissing();
        public static int OCCShape_GetOrientation(HandleRef self) => throw KernelMissing();
        public static int OCCShape_GetShapeType(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Wire_GetPolygon__SWIG_0(HandleRef self, double deflection, double angularDeflection) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Wire_GetPolygon__SWIG_1(HandleRef self, double deflection) => throw KernelMissing();
        public static global::System.IntPtr OCCShape_Wire_SWIGUpcast(global::System.IntPtr cPtr) => throw KernelMissing();
        public static double Point3D_X(HandleRef self) => throw KernelMissing();
        public static double Point3D_Y(HandleRef self) => throw KernelMissing();
        public static double Point3D_Z(HandleRef self) => throw KernelMissing();
        public static void PointList_Add(HandleRef self, HandleRef x) => throw KernelMissing();
        public static void PointList_AddRange(HandleRef self, HandleRef values) => throw KernelMissing();
        public static void PointList_Clear(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr PointList_GetRange(HandleRef self, int index, int count) => throw KernelMissing();
        public static void PointList_Insert(HandleRef self, int index, HandleRef x) => throw KernelMissing();
        public static void PointList_InsertRange(HandleRef self, int index, HandleRef values) => throw KernelMissing();
        public static void PointList_RemoveAt(HandleRef self, int index) => throw KernelMissing();
        public static void PointList_RemoveRange(HandleRef self, int index, int count) => throw KernelMissing();
        public static global::System.IntPtr PointList_Repeat(HandleRef value, int count) => throw KernelMissing();
        public static void PointList_Reverse__SWIG_0(HandleRef self) => throw KernelMissing();
        public static void PointList_Reverse__SWIG_1(HandleRef self, int index, int count) => throw KernelMissing();
        public static void PointList_SetRange(HandleRef self, int index, HandleRef values) => throw KernelMissing();
        public static uint PointList_capacity(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr PointList_getitem(HandleRef self, int index) => throw KernelMissing();
        public static global::System.IntPtr PointList_getitemcopy(HandleRef self, int index) => throw KernelMissing();
        public static void PointList_reserve(HandleRef self, uint n) => throw KernelMissing();
        public static void PointList_setitem(HandleRef self, int index, HandleRef val) => throw KernelMissing();
        public static uint PointList_size(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr ProjectOCCShape_ProjectOCCShapeByPoly(HandleRef shape, bool isPerspective, double deflection, double viewDirX, double viewDirY, double viewDirZ, double viewPointX, double viewPointY, double viewPointZ, double viewUpX, double viewUpY, double viewUpZ) => throw KernelMissing();
        public static global::System.IntPtr ShapeManager_LoadFromBrepFile(HandleRef self, string fileName) => throw KernelMissing();
        public static void Transform_Multiply(HandleRef self, HandleRef t) => throw KernelMissing();
        public static void Transform_SetMirror(HandleRef self, HandleRef pnt) => throw KernelMissing();
        public static void Transform_SetMirrorByAxis(HandleRef self, HandleRef pnt, HandleRef dir) => throw KernelMissing();
        public static void Transform_SetMirrorByPlane(HandleRef self, HandleRef pnt, HandleRef n) => throw KernelMissing();
        public static void Transform_SetRotate(HandleRef self, HandleRef pnt, HandleRef vec, double angle) => throw KernelMissing();
        public static void Transform_SetScale(HandleRef self, HandleRef pnt, double scale) => throw KernelMissing();
        public static void Transform_SetTranslate__SWIG_0(HandleRef self, HandleRef vec) => throw KernelMissing();
        public static void Transform_SetTranslate__SWIG_1(HandleRef self, HandleRef p1, HandleRef p2) => throw KernelMissing();
        public static void Transform_SetValues(HandleRef self, double a11, double a12, double a13, double a14, double a21, double a22, double a23, double a24, double a31, double a32, double a33, double a34) => throw KernelMissing();
        public static bool Vec3D_IsParallel__SWIG_0(HandleRef self, HandleRef otherVec, double angularTolerance) => throw KernelMissing();
        public static bool Vec3D_IsParallel__SWIG_1(HandleRef self, HandleRef otherVec) => throw KernelMissing();
        public static double Vec3D_X(HandleRef self) => throw KernelMissing();
        public static double Vec3D_Y(HandleRef self) => throw KernelMissing();
        public static double Vec3D_Z(HandleRef self) => throw KernelMissing();
        public static void delete_CStringList(HandleRef self) => throw KernelMissing();
        public static void delete_Circle3D(HandleRef self) => throw KernelMissing();
        public static void delete_GeomCurveList(HandleRef self) => throw KernelMissing();
        public static void delete_GeomPlane(HandleRef self) => throw KernelMissing();
        public static void delete_OCCDocument(HandleRef self) => throw KernelMissing();
        public static void delete_OCCGeomCurve(HandleRef self) => throw KernelMissing();
        public static void delete_OCCShape(HandleRef self) => throw KernelMissing();
        public static void delete_OCCShape_Edge(HandleRef self) => throw KernelMissing();
        public static void delete_OCCShape_Explorer(HandleRef self) => throw KernelMissing();
        public static void delete_OCCShape_Face(HandleRef self) => throw KernelMissing();
        public static void delete_OCCShape_Wire(HandleRef self) => throw KernelMissing();
        public static void delete_Point3D(HandleRef self) => throw KernelMissing();
        public static void delete_PointList(HandleRef self) => throw KernelMissing();
        public static void delete_ShapeManager(HandleRef self) => throw KernelMissing();
        public static void delete_Transform(HandleRef self) => throw KernelMissing();
        public static void delete_Vec3D(HandleRef self) => throw KernelMissing();
        public static global::System.IntPtr new_OCCDocument() => throw KernelMissing();
        public static global::System.IntPtr new_OCCGeomCurve() => throw KernelMissing();
        public static global::System.IntPtr new_OCCShape() => throw KernelMissing();
        public static global::System.IntPtr new_OCCShape_Edge() => throw KernelMissing();
        public static global::System.IntPtr new_OCCShape_Explorer__SWIG_0(HandleRef S, int ToFind, int ToAvoid) => throw KernelMissing();
        public static global::System.IntPtr new_OCCShape_Explorer__SWIG_1(HandleRef S, int ToFind) => throw KernelMissing();
        public static global::System.IntPtr new_OCCShape_Face() => throw KernelMissing();
        public static global::System.IntPtr new_OCCShape_Wire() => throw KernelMissing();
        public static global::System.IntPtr new_Point3D__SWIG_0() => throw KernelMissing();
        public static global::System.IntPtr new_Point3D__SWIG_1(HandleRef p) => throw KernelMissing();
        public static global::System.IntPtr new_Point3D__SWIG_2(double x, double y, double z) => throw KernelMissing();
        public static global::System.IntPtr new_PointList__SWIG_0() => throw KernelMissing();
        public static global::System.IntPtr new_PointList__SWIG_1(HandleRef other) => throw KernelMissing();
        public static global::System.IntPtr new_PointList__SWIG_2(int capacity) => throw KernelMissing();
        public static global::System.IntPtr new_ShapeManager() => throw KernelMissing();
        public static global::System.IntPtr new_Transform() => throw KernelMissing();
        public static global::System.IntPtr new_Vec3D__SWIG_0() => throw KernelMissing();
        public static global::System.IntPtr new_Vec3D__SWIG_1(double x, double y, double z) => throw KernelMissing();
        public static global::System.IntPtr new_Vec3D__SWIG_2(HandleRef p) => throw KernelMissing();
        public static global::System.IntPtr new_Vec3D__SWIG_3(HandleRef p1, HandleRef p2) => throw KernelMissing();
    }
}
