/*
 * Wraps native geometry objects in managed classes that each keep a raw native pointer in a
 * HandleRef and forward every operation to OccProxyPINVOKE. The three SWIGTYPE classes only carry
 * a pointer between calls and never free anything. Transform and Vec3D can own their native object
 * and release it exactly once, from Dispose or from the finalizer. Calls that pass other wrapped
 * objects check OccProxyPINVOKE.SWIGPendingException afterwards and rethrow any error the native
 * side recorded. The enums supply the option values used across the wrapper.
 */
namespace OccProxy {
  using System;
  using System.Runtime.InteropServices;

public class SWIGTYPE_p_gp_Pln {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the length of each native call, so the finalizer
  /// cannot run in the middle of one.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse is ignored. The wrapper only borrows the pointer, and with no finalizer or Dispose
  /// the native memory is never released through this class.
  /// </summary>
  internal SWIGTYPE_p_gp_Pln(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Starts with a zero pointer, which native calls receive as a null pointer.
  /// </summary>
  protected SWIGTYPE_p_gp_Pln() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  /// <summary>
  /// A null wrapper becomes a zero pointer here, so passing null reaches native code as a null
  /// pointer instead of raising a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_gp_Pln obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same borrowed-pointer pattern as SWIGTYPE_p_gp_Pln.
/// </summary>
public class SWIGTYPE_p_gp_Pnt {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_gp_Pnt(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_gp_Pnt() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_gp_Pnt obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same borrowed-pointer pattern as SWIGTYPE_p_gp_Pln.
/// </summary>
public class SWIGTYPE_p_Handle_Geom_Curve {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_Handle_Geom_Curve(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Handle_Geom_Curve() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_Handle_Geom_Curve obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

public class Transform : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object. It is cleared before the delete
  /// call, so a second Dispose cannot free the object twice.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Pass false for pointers owned elsewhere. Dispose then only forgets the pointer and does not
  /// delete it.
  /// </summary>
  internal Transform(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Transform obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~Transform() {
    Dispose();
  }

  public virtual void Dispose() {
    // After the first Dispose the handle is zero, so repeated calls only reach SuppressFinalize.
    // Any later method call passes a zero pointer to native code.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          OccProxyPINVOKE.delete_Transform(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Objects created through this constructor own their native memory.
  /// </summary>
  public Transform() : this(OccProxyPINVOKE.new_Transform(), true) {
  }

  /// <summary>
  /// Takes only doubles, so unlike the other setters it has no pending-exception check afterwards.
  /// </summary>
  public void SetValues(double a11, double a12, double a13, double a14, double a21, double a22, double a23, double a24, double a31, double a32, double a33, double a34) {
    OccProxyPINVOKE.Transform_SetValues(swigCPtr, a11, a12, a13, a14, a21, a22, a23, a24, a31, a32, a33, a34);
  }

  public void Multiply(Transform t) {
    // A null t reaches native code as a zero pointer. Any error recorded by the native side is
    // thrown here once the call returns.
    OccProxyPINVOKE.Transform_Multiply(swigCPtr, Transform.getCPtr(t));
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetTranslate(Vec3D vec) {
    OccProxyPINVOKE.Transform_SetTranslate__SWIG_0(swigCPtr, Vec3D.getCPtr(vec));
  if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each overload calls its own native entry point, distinguished by the __SWIG_0 and __SWIG_1
  /// suffixes.
  /// </summary>
  public void SetTranslate(Point3D p1, Point3D p2) {
    OccProxyPINVOKE.Transform_SetTranslate__SWIG_1(swigCPtr, Point3D.getCPtr(p1), Point3D.getCPtr(p2));
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// angle is passed through unchanged, so the native side decides its units.
  /// </summary>
  public void SetRotate(Point3D pnt, Vec3D vec, double angle) {
    OccProxyPINVOKE.Transform_SetRotate(swigCPtr, Point3D.getCPtr(pnt), Vec3D.getCPtr(vec), angle);
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetScale(Point3D pnt, double scale) {
    OccProxyPINVOKE.Transform_SetScale(swigCPtr, Point3D.getCPtr(pnt), scale);
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMirror(Point3D pnt) {
    OccProxyPINVOKE.Transform_SetMirror(swigCPtr, Point3D.getCPtr(pnt));
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMirrorByAxis(Point3D pnt, Vec3D dir) {
    OccProxyPINVOKE.Transform_SetMirrorByAxis(swigCPtr, Point3D.getCPtr(pnt), Vec3D.getCPtr(dir));
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMirrorByPlane(Point3D pnt, Vec3D n) {
    OccProxyPINVOKE.Transform_SetMirrorByPlane(swigCPtr, Point3D.getCPtr(pnt), Vec3D.getCPtr(n));
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

}

public class Vec3D : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Ownership works the same way as in Transform.
  /// </summary>
  internal Vec3D(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vec3D obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vec3D() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          OccProxyPINVOKE.delete_Vec3D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public Vec3D() : this(OccProxyPINVOKE.new_Vec3D__SWIG_0(), true) {
  }

  /// <summary>
  /// Each public constructor calls its own native constructor, and the result is owned by the
  /// wrapper.
  /// </summary>
  public Vec3D(double x, double y, double z) : this(OccProxyPINVOKE.new_Vec3D__SWIG_1(x, y, z), true) {
  }

  public Vec3D(Point3D p) : this(OccProxyPINVOKE.new_Vec3D__SWIG_2(Point3D.getCPtr(p)), true) {
    // The check runs after the base constructor has already stored and taken ownership of the
    // pointer. If it throws, the finalizer still releases whatever was allocated.
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vec3D(Point3D p1, Point3D p2) : this(OccProxyPINVOKE.new_Vec3D__SWIG_3(Point3D.getCPtr(p1), Point3D.getCPtr(p2)), true) {
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each component is read with a separate native call.
  /// </summary>
  public double X() {
    return OccProxyPINVOKE.Vec3D_X(swigCPtr);
  }

  public double Y() {
    return OccProxyPINVOKE.Vec3D_Y(swigCPtr);
  }

  public double Z() {
    return OccProxyPINVOKE.Vec3D_Z(swigCPtr);
  }

  public bool IsParallel(Vec3D otherVec, double angularTolerance) {
    bool ret = OccProxyPINVOKE.Vec3D_IsParallel__SWIG_0(swigCPtr, Vec3D.getCPtr(otherVec), angularTolerance);
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses the native default tolerance in place of the explicit angularTolerance of the other
  /// overload.
  /// </summary>
  public bool IsParallel(Vec3D otherVec) {
    bool ret = OccProxyPINVOKE.Vec3D_IsParallel__SWIG_1(swigCPtr, Vec3D.getCPtr(otherVec));
    if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

/// <summary>
/// Members are numbered from 0 in declaration order (eFuse 0, eCommon 1, eCut 2), so reordering
/// them changes the values callers pass.
/// </summary>
public enum BooleanOperation {
  eFuse,
  eCommon,
  eCut
}

public enum BoxFace {
  eTopFace,
  eBottomFace,
  eLeftFace,
  eRightFace,
  eFrontFace,
  eBackFace
}

public enum OCCShapeOrientation {
  eOrientation_FORWARD,
  eOrientation_REVERSED,
  eOrientation_INTERNAL,
  eOrientation_EXTERNAL
}

public enum OCCShapeType {
  eCOMPOUND,
  eCOMPSOLID,
  eSOLID,
  eSHELL,
  eFACE,
  eWIRE,
  eEDGE,
  eVERTEX,
  eSHAPE
}

/// <summary>
/// Numbered from 0 in order, so eSurface_OtherSurface is 10. Inserting a member shifts every later
/// value.
/// </summary>
public enum OCCSurfaceType {
  eSurface_Plane,
  eSurface_Cylinder,
  eSurface_Cone,
  eSurface_Sphere,
  eSurface_Torus,
  eSurface_BezierSurface,
  eSurface_BSplineSurface,
  eSurface_SurfaceOfRevolution,
  eSurface_SurfaceOfExtrusion,
  eSurface_OffsetSurface,
  eSurface_OtherSurface
}
}
