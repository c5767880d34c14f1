/*
 * COM-visible factory the host calls with a service URL and session id to get a new InUseManager;
 * a failure while constructing it is logged as fatal and rethrown to the caller.
 */
using System;
using System.Runtime.InteropServices;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.InUseManager
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Factory : IEDMS_InUseManagerFactory
    {
        private Logger log = new Logger();

        [return: MarshalAs(UnmanagedType.Interface)]
        public IEDMS_InUseManager CreateInUseManager(
            [In, MarshalAs(UnmanagedType.BStr)] string argInUseServiceUrl,
            [In, MarshalAs(UnmanagedType.BStr)] string argSessionId)
        {
            try
            {
                return new InUseManager(argInUseServiceUrl, argSessionId);
            }
            catch (Exception ex)
            {
                log.Fatal(ex, "Unexpected error while creating InUseManager.");
                // A bare throw keeps the original stack trace for the COM caller.
                throw;
            }
        }
    }
}
