/*
 * Helpers for handling .NET runtime-callable wrappers around COM objects. Used as a disposable
 * struct, it releases one wrapped COM object at the end of a using block, unless it was given an
 * owner that is not itself a COM object. Static helpers release wrappers, check the count returned
 * by Marshal.ReleaseComObject, give the IUnknown pointer value as an identity key, and add an
 * extra wrapper reference.
 */
using System;
using System.Runtime.InteropServices;

namespace PDNAnalyzer.DxpIntegration
{
    public struct ComObjectReleaser : IDisposable
    {
        readonly object comObject;
        readonly bool isOwnerComObject;

        public ComObjectReleaser(object comObject) : this(comObject, null) { }

        public ComObjectReleaser(object comObject, object ownerObject)
        {
            this.comObject = comObject;
            // Ownership is assumed when no owner is passed or the owner is a COM object; a non-COM
            // owner makes Dispose leave the object alone.
            this.isOwnerComObject = ownerObject == null || Marshal.IsComObject(ownerObject);
        }


        public static long GetComObjectHashCode(object comObject)
        {
            if (comObject == null)
            {
                return 0;
            }

            // GetIUnknownForObject adds a COM reference, which the finally block gives back, so
            // only the pointer value is kept; under COM identity rules, wrappers of one COM object
            // give the same number.
            IntPtr ptr = Marshal.GetIUnknownForObject(comObject);
            try
            {
                return ptr.ToInt64();
            }
            finally
            {
                Marshal.Release(ptr);
            }
        }

        public static void ReleaseComObject(object comObject)
        {
            ReleaseComObject(comObject, true);
        }
        public static void ReleaseComObject(object comObject, bool isOwnerComObject)
        {
            // Null and non-COM objects are ignored, so callers may pass any object.
            if (comObject == null || !Marshal.IsComObject(comObject))
            {
                return;
            }

            if (!isOwnerComObject)
            {
                return;
            }

            Marshal.ReleaseComObject(comObject);
        }

        public static void ReleaseComObjectCheckCount(object comObject, int expectedCount)
        {
            if (comObject == null)
            {
                return;
            }

            if (!Marshal.IsComObject(comObject))
            {
                return;
            }

            // ReleaseComObject returns the wrapper's remaining reference count; any number other
            // than expectedCount throws, after the release has already happened.
            int refValue = Marshal.ReleaseComObject(comObject);
            if (refValue != expectedCount)
            {
                throw new Exception("Invalid ref count");
            }
        }

        public static int DEBUG_GetRefCount(object comObject)
        {
            IntPtr ptr = Marshal.GetIUnknownForObject(comObject);

            {
                object rcw = Marshal.GetObjectForIUnknown(ptr);
            }

            GC.Collect();
            GC.WaitForFullGCComplete(5000);

            int refValue = Marshal.ReleaseComObject(comObject);

            try
            {
                return refValue;
            }
            finally
            {
                Marshal.Release(ptr);
            }
        }

        public static void DEBUG_CheckRefCount(object comObject, int expectedCount)
        {
            int refCount = DEBUG_GetRefCount(comObject);
            if (refCount != expectedCount)
            {
                throw new Exception("Invalid ref count");
            }
        }

        public static T AddRcwRef<T>(T t)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(t);
            try
            {
                // For an object that already has a wrapper, GetObjectForIUnknown returns that same
                // wrapper with its count raised by one, so each AddRcwRef needs a matching
                // ReleaseComObject.
                return (T)Marshal.GetObjectForIUnknown(unknown);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public void Dispose()
        {
            ReleaseComObject(comObject, isOwnerComObject);
        }
    }
}
