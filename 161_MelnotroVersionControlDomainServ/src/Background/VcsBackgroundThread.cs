/*
 * Collects status reports from a VCS project. Each report goes to the callback given at
 * construction, and paths for which the callback returns true are appended to StatusChangedFiles,
 * which the caller reads after the status query returns.
 */
using RT_VcsInterfaces;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melnotro.VersionControl.DomainServices.Background
{
    public class VcsBackgroundThread : IVcsBackgroundThread
    {
        private readonly List<string> statusChangedFiles = new List<string>();
        private readonly Func<string, TVCSStatusSet, bool> setStatus;
        public List<string> StatusChangedFiles => this.statusChangedFiles;

        public VcsBackgroundThread(Func<string, TVCSStatusSet, bool> setStatus)
        {
            this.setStatus = setStatus;
        }

        public void ReportStatus([MarshalAs(UnmanagedType.Interface)] IVcsProject argVCSProject, [MarshalAs(UnmanagedType.BStr)] string argFullPath, TVCSStatusSet argStatus)
        {
            if (setStatus(argFullPath, argStatus))
            {
                StatusChangedFiles.Add(argFullPath);
            }
        }

        public void DoNotUse_SetRunningProcess_1()
        {
        }
    }
}
