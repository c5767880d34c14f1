/*
 * Event signature and arguments for fetch notifications: each FetchEventArgs carries the
 * IVcsProject involved and a success flag, both fixed at construction.
 */
using DXP;
using RT_VcsInterfaces;
using System;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public delegate void FetchEventHandler(object sender, FetchEventArgs args);

    public class FetchEventArgs : EventArgs
    {
        public IVcsProject VcsProject { get; }
        public bool IsSuccess { get; }

        public FetchEventArgs(IVcsProject vcsProject, bool isSuccess)
        {
            VcsProject = vcsProject;
            IsSuccess = isSuccess;
        }
    }
}
