/*
 * Gets an FPGA release manager from the native ProjectReleaser.dll in the system special folder.
 * GetFPGAReleaseManager loads the library and resolves the named export as a
 * TGetFPGAReleaseManager delegate. It then calls the delegate with the project and configuration
 * and turns a failing status into an exception before returning the out result.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class ProjectReleaseFactory
    {
        public static RT_Workspace.IVaultConfigurationReleaseManager GetFPGAReleaseManager(RT_Workspace.IProject aProject,
                                                                                           RT_Workspace.IVaultConfiguration aConfiguration)
        {
            RT_Workspace.IVaultConfigurationReleaseManager function_result;
            DXP.Utils.RaiseSafecallExceptionIfFailed(((TGetFPGAReleaseManager)GetExportFunction("GetFPGAReleaseManager")).Invoke(aProject, aConfiguration, out function_result));
            return function_result;
        }

        private static IntPtr ProjectReleaserLibrary()
        {
            IntPtr function_result;
            // The library is loaded on every call. A zero handle throws instead of being returned.
            function_result = DXP.WindowsAPI.LoadLibrary(System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "ProjectReleaser.dll"));
            if (function_result == IntPtr.Zero)
            {
                throw new Exception("Cannot load ProjectReleaser.dll");
            }

            return function_result;
        }

        private static Delegate GetExportFunction(string aFuctionName)
        {
            Delegate function_result;
            // Every export is bound with the TGetFPGAReleaseManager signature, so the name passed
            // must refer to a function of that shape. A missing export throws.
            function_result = DXP.WindowsAPI.GetFunctionAddress(ProjectReleaserLibrary(), aFuctionName, typeof(TGetFPGAReleaseManager));
            if (function_result == null)
            {
                throw new Exception("Cannot find " + aFuctionName + " function.");
            }

            return function_result;
        }

        /// <summary>
        /// Interface parameters are marshalled as COM interfaces, and the int return value is the
        /// status that RaiseSafecallExceptionIfFailed checks.
        /// </summary>
        private delegate int TGetFPGAReleaseManager([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject aProject,
                                                    [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IVaultConfiguration aConfiguration,
                                                    [MarshalAs(UnmanagedType.Interface)] out RT_Workspace.IVaultConfigurationReleaseManager result);
    }
}
