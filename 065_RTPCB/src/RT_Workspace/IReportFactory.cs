using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The host's interface of the factory of a project's reports (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReportFactory
    {
        /// <summary>A new general report of the given name (the variant manager's report, 156).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeneralReport BuildGeneralReport([MarshalAs(UnmanagedType.BStr)] string argReportName);
    }
}
