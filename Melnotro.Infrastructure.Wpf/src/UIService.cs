/*
 * Gives one window its dialog service and view model factory, each built once from the container
 * at construction. ExceptionBarrier runs an action so that any exception is caught, reported and
 * returned instead of thrown.
 */
using System;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf.Dialogs;
using Melnotro.Infrastructure.Wpf.Services;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// The UI services of one window (<paramref name="ownerWindow"/>, the owner of its dialogs), resolving through
    /// <paramref name="container"/>; dialogs are created by <paramref name="windowFactory"/>.
    /// </summary>
    public class UIService(IDIContainer container, WindowReference ownerWindow, IWindowFactory windowFactory) : IUIService
    {
        public IDialogService DialogService { get; } = new DialogService(container, ownerWindow, windowFactory);

        public ViewModelFactory ViewModelFactory { get; } = new ViewModelFactory(container);

        public WindowReference OwnerWindow { get; } = ownerWindow;

        public Exception ExceptionBarrier(Action action, string actionName = null, object source = null, Action<Exception> onError = null)
        {
            try
            {
                action();
                return null;
            }
            catch (Exception ex)
            {
                // A supplied onError replaces the dialog. Otherwise the message goes into an
                // OK-only confirmation, prefixed with the action name when one is given, as in
                // "Save: Access denied".
                if (onError != null)
                    onError(ex);
                else
                    DialogService.ShowConfirmation(actionName == null ? ex.Message : actionName + ": " + ex.Message,
                        DialogButtons.OK, DialogButton.OK);
                // Callers tell failure from success by the result: null after a normal run, the
                // caught exception otherwise.
                return ex;
            }
        }
    }
}
