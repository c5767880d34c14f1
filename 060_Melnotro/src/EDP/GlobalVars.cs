/*
 * Lazily obtains and caches three host services: the workspace and product-features objects come
 * from exports of WorkspaceManager.DLL under Utils.MelnotroSystemPath, and the workspace helper
 * comes from the client's server module of the same name. Each property fills its static field on
 * first read with ??=, so a null result is not cached and the next read tries again.
 */
using System;
using System.Runtime.InteropServices;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using DXP;

namespace EDP
{
	public static class GlobalVars
    {
        private static IWorkspace? workspace = null;
        private static IProductFeatures? productFeatures = null;
		private static IWorkspaceHelper? workspaceHelper = null;

		public static IWorkspace EDPWorkspace => workspace ??= GetWorkspace();

        public static IProductFeatures ProductFeatures => productFeatures ??= GetProductFeatures();

		public static IWorkspaceHelper WorkspaceHelper => workspaceHelper ??= DXP.GlobalVars.Client.GetServerModuleByName("WorkspaceManager") as IWorkspaceHelper;

		/// <summary>
		/// Matches a stdcall export that fills a COM interface out parameter and returns an Int32
		/// status code.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 GetWorkspaceMethod([MarshalAs(UnmanagedType.Interface)] out IWorkspace workspace);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string dllToLoad);
        
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr module, string procedureName);

        private static IWorkspace? GetWorkspace()
        {
            IWorkspace? result = null;
            // Both getters load the same DLL; a zero handle means it couldn't be loaded, and null
            // is returned so the property will try again on its next read.
            var handle = LoadLibrary(Utils.MelnotroSystemPath + "WorkspaceManager.DLL");

            if (handle == IntPtr.Zero)
            {
                return null;
            }

            var getWorkspaceMethod = (GetWorkspaceMethod?)Marshal.GetDelegateForFunctionPointer(
                GetProcAddress(handle, "GetNativeWorkspace"),
                typeof(GetWorkspaceMethod));

            // The status from the export is handed to RaiseSafecallExceptionIfFailed; if the
            // delegate is null, the null-conditional call passes null instead.
            DXP.Utils.RaiseSafecallExceptionIfFailed(getWorkspaceMethod?.Invoke(out result));
            
            return result;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 GetProductProductFeaturesMethod([MarshalAs(UnmanagedType.Interface)] out IProductFeatures productFeatures);

        private static IProductFeatures? GetProductFeatures()
        {
            IProductFeatures? result = null;
            var handle = LoadLibrary(Utils.MelnotroSystemPath + "WorkspaceManager.DLL");

            if (handle == IntPtr.Zero)
            {
                return null;
            }

            var getProductFeaturesMethod = (GetProductProductFeaturesMethod?)Marshal.GetDelegateForFunctionPointer(
                GetProcAddress(handle, "GetProductFeatures"),
                typeof(GetProductProductFeaturesMethod));

            DXP.Utils.RaiseSafecallExceptionIfFailed(getProductFeaturesMethod?.Invoke(out result));
            
            return result;
        }
    }
}
