using System.Runtime.InteropServices;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// Implements the connection info for SVN projects.
    /// </summary>
    [Guid("77790864-3A47-4EC7-A584-095958B3E0EE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISVNUnicodeProject
    {
        /// <summary>
        /// Returns the connection details of this SVN project to COM callers through IDispatch.
        /// </summary>
        SVNConnectionString GetConnectionString();
    }
}
