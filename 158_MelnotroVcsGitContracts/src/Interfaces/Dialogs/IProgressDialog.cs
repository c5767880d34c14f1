/*
 * Disposable progress window that exposes a monitor view model, a title, and Show and Close.
 */
using System;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs
{
    public interface IProgressDialog : IDisposable
    {
        IProgressMonitorViewModel ViewModel { get; }
        string Title { get; set; }
        void Show();
        void Close();
    }
}
