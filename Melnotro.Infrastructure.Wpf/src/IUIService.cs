using System;
using Melnotro.Infrastructure.Wpf.Dialogs;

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

        /// <summary>
        /// Runs <paramref name="action"/>; an exception goes to <paramref name="onError"/> when given,
        /// else it is shown to the user. Returns the exception caught, or null when the action ran
        /// without one.
        /// </summary>
        Exception ExceptionBarrier(Action action, string actionName = null, object source = null, Action<Exception> onError = null);
    }
}
