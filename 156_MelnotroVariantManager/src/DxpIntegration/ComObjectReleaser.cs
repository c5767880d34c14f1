/*
 * Wraps a COM runtime callable wrapper so that a using block releases it, and offers static
 * helpers around Marshal reference counting. The instance form decides at construction whether
 * release is allowed. Dispose then passes both values to ReleaseComObject(object, bool), which
 * skips null objects, non-COM objects and objects whose owner is not a COM object. The other
 * helpers add an RCW reference, read the IUnknown address, or release the wrapper and compare the
 * count that Marshal reports.
 */
using System.Runtime.InteropServices;

namespace Melnotro.VariantManager.DxpIntegration;

public struct ComObjectReleaser : IDisposable
{
    private readonly object comObject;
    private readonly bool isOwnerComObject;

    /// <summary>
    /// Initializes a new instance of the struct that will release the object when disposed.
    /// </summary>
    public ComObjectReleaser(object comObject)
        : this(comObject, null)
    { }

    public ComObjectReleaser(object comObject, object ownerObject)
    {
        this.comObject = comObject;
        // Release is allowed when there is no owner or when the owner is itself a COM object; with
        // a non-null managed owner, Dispose leaves the wrapper untouched.
        isOwnerComObject = ownerObject == null || Marshal.IsComObject(ownerObject);
    }

    public static long GetComObjectHashCode(object comObject)
    {
        if (comObject == null)
        {
            return 0;
        }

        // The IUnknown pointer identifies the underlying COM object whichever wrapper refers to
        // it; the extra reference that GetIUnknownForObject adds is dropped in finally once the
        // address is read.
        var comObjectAddr = Marshal.GetIUnknownForObject(comObject);
        try
        {
            return comObjectAddr.ToInt64();
        }
        finally
        {
            Marshal.Release(comObjectAddr);
        }
    }

    public static void ReleaseComObject(object comObject)
    {
        ReleaseComObject(comObject, true);
    }

    /// <summary>
    /// Releases a COM object if it's not scripting object.
    /// </summary>
    public static void ReleaseComObject(object comObject, bool isOwnerComObject)
    {
        if (comObject == null || !Marshal.IsComObject(comObject) || !isOwnerComObject)
        {
            return;
        }

        Marshal.ReleaseComObject(comObject);
    }

    public static void ReleaseComObjectCheckCount(object comObject, int expectedCount)
    {
        if (comObject == null || !Marshal.IsComObject(comObject))
        {
            return;
        }

        // Marshal.ReleaseComObject returns the count the wrapper has left, so expectedCount is the
        // count after this release, e.g. 0 when this was the last reference.
        if (Marshal.ReleaseComObject(comObject) != expectedCount)
        {
            throw new Exception("Invalid ref count");
        }
    }

    /// <summary>
    /// Debug only
    /// </summary>
    public static int DEBUG_GetRefCount(object comObject)
    {
        var comObjectAddr = Marshal.GetIUnknownForObject(comObject);
        Marshal.GetObjectForIUnknown(comObjectAddr);

        GC.Collect();
        GC.WaitForFullGCComplete(5000);

        var result = Marshal.ReleaseComObject(comObject);
        try
        {
            return result;
        }
        finally
        {
            Marshal.Release(comObjectAddr);
        }
    }

    /// <summary>
    /// Debug only
    /// </summary>
    public static void DEBUG_CheckRefCount(object comObject, int expectedCount)
    {
        if (DEBUG_GetRefCount(comObject) != expectedCount)
        {
            throw new Exception("Invalid ref count");
        }
    }

    public static T AddRcwRef<T>(T t)
    {
        var ptr = Marshal.GetIUnknownForObject(t);
        try
        {
            // When the IUnknown already has a wrapper, GetObjectForIUnknown returns that wrapper
            // and raises its RCW count by one, so the caller must balance the result with a
            // matching release.
            return (T)Marshal.GetObjectForIUnknown(ptr);
        }
        finally
        {
            Marshal.Release(ptr);
        }
    }
    
    public void Dispose()
    {
        ReleaseComObject(comObject, isOwnerComObject);
    }
}
