/*
 * Declares two COM-visible, IUnknown-based interfaces: one that receives a thread id, and one
 * whose GetReport call hands its string to native callers.
 */
using System;
using System.Runtime.InteropServices;

// ReSharper disable InconsistentNaming

namespace Melnotro.CrashReport
{ 
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("88BF6DA3-2F38-47F2-AFE4-2D9FC9316C4D")]
    public interface ICrashReporter
    { 
        void SetMainThreadId(int threadId);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("450A24ED-6111-47EB-A984-7909FE8D9D98")]
    public interface IReportData
    { 
        /// <summary>
        /// The report crosses the COM boundary as a BSTR rather than the default string
        /// marshalling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetReport();
    }
}
