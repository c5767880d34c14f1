using System;
using Melnotro.Infrastructure.Wpf.Dialogs;
using Melnotro.Infrastructure.Wpf.Services;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// The UI services of one window: its dialogs, the view models built for it and the barrier
    /// that turns exceptions of UI actions into messages.
    /// </summary>
    public interface IUIService
    {
        IDialogService DialogService { get; }

        ViewModelFactory ViewModelFactory { get; }

        /// <summary>The window that owns the dialogs and windows of the view.</summary>
        WindowReference OwnerWindow { get; }

        /// <summary>
        /// Runs <paramref name="action"/>; an exception goes to <paramref name="onError"/> when given,
        /// else it is shown to the user. Returns the exception caught, or null when the action ran
        /// without one.
        /// </summary>
        Exception ExceptionBarrier(Action action, string actionName = null, object source = null, Action<Exception> onError = null);
    }
}
