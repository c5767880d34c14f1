using RT_VcsInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on a version-control background thread given as an argument.
    /// </summary>
    public static class IVcsBackgroundThreadHelper
    {
        public static void ReportStatus(IVcsBackgroundThread thread, IVcsProject vcsProject, string fileName, TVCSStatusSet status) =>
            thread.ReportStatus(vcsProject, fileName, status);
    }
}
