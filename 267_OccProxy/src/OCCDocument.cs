/*
 * Wraps a native document object that holds shapes, assemblies, names and colours, and exposes it
 * to managed code through calls on OccProxyPINVOKE. Each instance carries a HandleRef to its
 * native object and a flag that says whether disposing must delete that object. The constructor,
 * the finalizer and Dispose together keep that pair consistent. Shapes cross the boundary as
 * OCCShape handles and labels cross as strings, and every call passes the document handle first.
 * Most methods check for a pending native exception after the call and throw it in managed code,
 * so a native failure surfaces as a .NET exception rather than as a false result.
 */
namespace OccProxy
{

    using System;
    using System.Runtime.InteropServices;

    public class OCCDocument : IDisposable
    {
        /// <summary>
        /// HandleRef keeps this wrapper reachable while a native call that uses the pointer is
        /// running, so the finalizer cannot delete the document partway through a call.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True when disposing this wrapper must delete the native object; false leaves deletion to
        /// the other holder.
        /// </summary>
        protected bool swigCMemOwn;

        internal OCCDocument(global::System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null document maps to a zero handle, so passing null sends a null pointer to native
        /// code instead of throwing here.
        /// </summary>
        internal static HandleRef getCPtr(OCCDocument obj)
        {
            return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Finalizer path for wrappers that were never disposed. It runs the same Dispose, which is
        /// why Dispose must tolerate repeated calls.
        /// </summary>
        ~OCCDocument()
        {
            Dispose();
        }

        /// <summary>
        /// The first call deletes the native object if owned and zeroes the handle. Any later call
        /// finds a zero handle and only suppresses finalization. The ownership flag is cleared
        /// before the delete, so a repeated call cannot delete twice.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if (swigCPtr.Handle != System.IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        OccProxyPINVOKE.delete_OCCDocument(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Creates a new native document and takes ownership of it.
        /// </summary>
        public OCCDocument() : this(OccProxyPINVOKE.new_OCCDocument(), true)
        {
        }

        /// <summary>
        /// The returned shape wraps its pointer with ownership, so the caller must dispose it.
        /// </summary>
        public OCCShape CreateAssembly(string assemblyName)
        {
            OCCShape ret = new OCCShape(OccProxyPINVOKE.OCCDocument_CreateAssembly(swigCPtr, assemblyName), true);
            return ret;
        }

        public bool AddShape(OCCShape shape)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_AddShape__SWIG_0(swigCPtr, OCCShape.getCPtr(shape));
            // A native error comes back as a pending exception. Checking right after the call
            // ensures the bool is not returned when the native side failed.
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Adds the shape, names it and gives it an r, g, b colour, all in one native call.
        /// </summary>
        public bool AddShape(OCCShape shape, string name, double r, double g, double b)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_AddShape__SWIG_1(swigCPtr, OCCShape.getCPtr(shape), name, r, g, b);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Adds shape under the given assembly shape with a transform. A null argument reaches
        /// native code as a zero pointer through getCPtr.
        /// </summary>
        public bool AddShape(OCCShape assembly, OCCShape shape, Transform transform)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_AddShape__SWIG_2(swigCPtr, OCCShape.getCPtr(assembly), OCCShape.getCPtr(shape), Transform.getCPtr(transform));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public bool DeleteShape(OCCShape shape)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_DeleteShape(swigCPtr, OCCShape.getCPtr(shape));
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void SetShapeName(OCCShape shape, string name)
        {
            OccProxyPINVOKE.OCCDocument_SetShapeName(swigCPtr, OCCShape.getCPtr(shape), name);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        public void SetShapeColor(OCCShape shape, double r, double g, double b)
        {
            OccProxyPINVOKE.OCCDocument_SetShapeColor(swigCPtr, OCCShape.getCPtr(shape), r, g, b);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Each export returns the native success flag, unless a pending native exception is thrown
        /// instead.
        /// </summary>
        public bool ExportToStep(string fileName)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_ExportToStep(swigCPtr, fileName);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public bool ExportToBrep(string fileName)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_ExportToBrep(swigCPtr, fileName);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public bool ExportToParasolid(string fileName)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_ExportToParasolid(swigCPtr, fileName);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public bool LoadFromStep(string fileName)
        {
            bool ret = OccProxyPINVOKE.OCCDocument_LoadFromStep(swigCPtr, fileName);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// The pointer is wrapped as an owned shape without a zero check, so a null native result
        /// still yields a wrapper rather than null.
        /// </summary>
        public OCCShape GetShape()
        {
            OCCShape ret = new OCCShape(OccProxyPINVOKE.OCCDocument_GetShape(swigCPtr), true);
            return ret;
        }

        public OCCShape GetShapeByLabelName(string labelName)
        {
            OCCShape ret = new OCCShape(OccProxyPINVOKE.OCCDocument_GetShapeByLabelName(swigCPtr, labelName), true);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Looks the shape up by label string. GetShapeByLabelName looks it up by the name that
        /// GetLabelName returns.
        /// </summary>
        public OCCShape GetShapeByLabel(string label)
        {
            OCCShape ret = new OCCShape(OccProxyPINVOKE.OCCDocument_GetShapeByLabel(swigCPtr, label), true);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// Label lists come back as owned CStringList objects whose string entries are the form
        /// that GetShapeByLabel and GetLabelName take.
        /// </summary>
        public CStringList GetFreeShapeLabels()
        {
            CStringList ret = new CStringList(OccProxyPINVOKE.OCCDocument_GetFreeShapeLabels(swigCPtr), true);
            return ret;
        }

        public CStringList GetTopLevelShapeLabels()
        {
            CStringList ret = new CStringList(OccProxyPINVOKE.OCCDocument_GetTopLevelShapeLabels(swigCPtr), true);
            return ret;
        }

        public string GetLabelName(string label)
        {
            string ret = OccProxyPINVOKE.OCCDocument_GetLabelName(swigCPtr, label);
            if (OccProxyPINVOKE.SWIGPendingException.Pending) throw OccProxyPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
    }

}
