/*
 * Lazily loads WorkspaceManager.DLL from the system path, looks up its exported factory function
 * and calls it to obtain a COM interface. The interface is cached in a static field and handed out
 * through Instance. If the library fails to load, the null result is not stored, so the next
 * access to Instance tries again.
 */
using System;
using System.Runtime.InteropServices;
using DXP;

namespace Melnotro.WorkspaceManager.Core
{
    public static class DelphiServiceConcentrator
    {
        public static DelphiObjects_Interfaces.IWSM_DelphiServiceConcentrator Instance
        {
            get { return instance ?? (instance = GetDelphiServiceConcentrator()); }
        }

        private static DelphiObjects_Interfaces.IWSM_DelphiServiceConcentrator GetDelphiServiceConcentrator()
        {
            DelphiObjects_Interfaces.IWSM_DelphiServiceConcentrator retVal = null;
            var wmLibraryHandle = WindowsAPI.LoadLibrary(Utils.MelnotroSystemPath + "WorkspaceManager.DLL");
            if (wmLibraryHandle == IntPtr.Zero)
            {
                return null;
            }

            var getManagerDelegate = WindowsAPI.GetFunctionAddress(wmLibraryHandle, "DelphiServiceConcentrator", typeof(DelphiServiceConcentratorMethod)) as DelphiServiceConcentratorMethod;
            // The export fills retVal through its out parameter and returns an int status code,
            // which is passed to RaiseSafecallExceptionIfFailed.
            Utils.RaiseSafecallExceptionIfFailed(getManagerDelegate?.Invoke(out retVal));
            return retVal;
        }

        private delegate int DelphiServiceConcentratorMethod([MarshalAs(UnmanagedType.Interface)] out DelphiObjects_Interfaces.IWSM_DelphiServiceConcentrator concentrator);

        private static DelphiObjects_Interfaces.IWSM_DelphiServiceConcentrator instance;
    }
}
