/*
 * Manages runtime-callable-wrapper lifetimes for COM objects. The struct is meant for using blocks
 * and releases its wrapped object on Dispose, unless it was given an owner object that is not
 * itself COM. The static helpers release wrappers, check reference counts and use the IUnknown
 * pointer as object identity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using DocGenAttributes;

namespace Melnotro.Edp.Classes.Utils
{
	[ExcludeFromCodeCoverage]
	[DocGenRef(All=true)]
	public struct ComObjectReleaser : IDisposable
	{
		private readonly object comObject;
		private readonly bool isOwnerComObject;

		public ComObjectReleaser(object comObject)
			: this(comObject, null)
		{
		}

		public ComObjectReleaser(object comObject, object ownerObject)
		{
			this.comObject = comObject;
			// A managed (non-COM) owner turns Dispose into a no-op. A default-constructed struct
			// holds null and also releases nothing.
			isOwnerComObject = ownerObject == null || Marshal.IsComObject(ownerObject);
		}

		public static long GetComObjectHashCode(object comObject)
		{
			if (comObject == null)
			{
				return 0;
			}

			// GetIUnknownForObject adds a reference, which the finally block balances. The pointer
			// value serves as identity, and null maps to 0.
			var unknown = Marshal.GetIUnknownForObject(comObject);
			try
			{
				return unknown.ToInt64();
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

			// ReleaseComObject returns the wrapper's remaining count; if it differs from
			// expectedCount, an exception is thrown after the release has happened.
			if (Marshal.ReleaseComObject(comObject) != expectedCount)
			{
				throw new Exception("Invalid ref count");
			}
		}

		/// <summary>Do not use in production code. For debugging RCWs</summary>
		public static int DEBUG_GetRefCount(object comObject)
		{
			var unknown = Marshal.GetIUnknownForObject(comObject);
			_ = Marshal.GetObjectForIUnknown(unknown);
			GC.Collect();
			GC.WaitForFullGCComplete(5_000);
			// GetObjectForIUnknown above added one wrapper reference and this release removes it,
			// so the returned count matches the count on entry.
			int count = Marshal.ReleaseComObject(comObject);
			try
			{
				return count;
			}
			finally
			{
				Marshal.Release(unknown);
			}
		}

		/// <summary>Do not use in production code. For debugging RCWs</summary>
		public static void DEBUG_CheckRefCount(object comObject, int expectedCount)
		{
			if (DEBUG_GetRefCount(comObject) != expectedCount)
			{
				throw new Exception("Invalid ref count");
			}
		}

		public static T AddRcwRef<T>(T t)
		{
			var unknown = Marshal.GetIUnknownForObject(t);
			try
			{
				// For an object that already has a wrapper, this returns that same wrapper with
				// its count raised by one, so each call needs one more release.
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
