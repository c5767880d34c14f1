/*
 * Helpers for releasing COM runtime-callable wrappers. Used as a struct in a using statement,
 * Dispose calls Marshal.ReleaseComObject on the wrapped object. It skips that release when the
 * owner it was given is not itself a COM object. The static helpers read an IUnknown pointer as an
 * object identity, release a wrapper while checking the remaining count, or take an extra wrapper
 * reference.
 */
using System;
using System.Runtime.InteropServices;

namespace SIAnalyzer.DxpIntegration
{
    public struct ComObjectReleaser : IDisposable
    {
        private readonly object comObject;
        private readonly bool isOwnerComObject;

        public ComObjectReleaser(object comObject) : this(comObject, null)
        {
        }

        public ComObjectReleaser(object comObject, object ownerObject)
        {
            this.comObject = comObject;
            // With no owner, or with an owner that is a COM object, Dispose releases the wrapper;
            // any other owner makes Dispose do nothing.
            isOwnerComObject = ownerObject == null || Marshal.IsComObject(ownerObject);
        }

        public static long GetComObjectHashCode(object comObject)
        {
            if (comObject == null)
                return 0;

            // GetHashCode method on the RCW returns always same value
            // To get unique id an AddRef & Release must be called quickly,
            // so another thread cannot create a new RCW instance for the same COM object
            IntPtr unknown = Marshal.GetIUnknownForObject(comObject);
            try
            {
                // The pointer value serves as the id. It is read before the finally block drops
                // the AddRef made by GetIUnknownForObject.
                return (long) unknown;
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public static void ReleaseComObject(object comObject)
        {
            ReleaseComObject(comObject, true);
        }

        public static void ReleaseComObject(object comObject, bool isOwnerComObject)
        {
            // Null objects, non-COM objects and objects this caller does not own are skipped, so
            // callers can dispose unconditionally.
            if (comObject == null || !Marshal.IsComObject(comObject) || !isOwnerComObject)
                return;
            Marshal.ReleaseComObject(comObject);
        }

        public static void ReleaseComObjectCheckCount(object comObject, int expectedCount)
        {
            if (comObject == null || !Marshal.IsComObject(comObject))
                return;

            // ReleaseComObject returns the wrapper count that remains; any value other than
            // expectedCount throws.
            if (Marshal.ReleaseComObject(comObject) != expectedCount)
                throw new Exception("Invalid ref count");
        }

        public static int DEBUG_GetRefCount(object comObject)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(comObject);
            Marshal.GetObjectForIUnknown(unknown);

            // try enforce RCW query interface removal
            GC.Collect();
            GC.WaitForFullGCComplete(5000);
            var result = Marshal.ReleaseComObject(comObject);
            try
            {
                return result;
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public static void DEBUG_CheckRefCount(object comObject, int expectedCount)
        {
            if (DEBUG_GetRefCount(comObject) != expectedCount)
                throw new Exception("Invalid ref count");
        }

        public static T AddRcwRef<T>(T t)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(t);
            try
            {
                // GetObjectForIUnknown returns the existing wrapper with its count raised by one,
                // so the caller must release it once more. The pointer's own AddRef is dropped in
                // finally.
                return (T) Marshal.GetObjectForIUnknown(unknown);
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
