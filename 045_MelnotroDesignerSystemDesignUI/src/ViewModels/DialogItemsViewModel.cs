/*
 * Base for dialogs over a list of items that end by accept or cancel. Both commands are built
 * lazily on first read and then cached. By default, each command closes the dialog only by sending
 * a close message that names this view model.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.SystemDesign.UI.Messages;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels
{
    /// <summary>
    /// A dialog over a list of items, with accept and cancel buttons; either closes the dialog
    /// through a close message.
    /// </summary>
    public abstract class DialogItemsViewModel<T> : BaseItemsViewModel<T>
    {
        private string title;
        private ICommand acceptCommand;
        private ICommand cancelCommand;

        public string Title
        {
            get => title;
            set => SetAndNotify(ref title, value);
        }

        public virtual string AcceptButtonContent { get; } = "OK";

        public virtual int AcceptButtonMinWidth { get; } = 0;

        public virtual int CancelButtonMinWidth { get; } = 0;

        /// <summary>
        /// The can-execute check is the virtual CanApplyChanges, so a subclass can disable accept;
        /// the base always allows it.
        /// </summary>
        public ICommand AcceptCommand => acceptCommand ??= new RelayCommand<object>(ApplyChanges, CanApplyChanges);

        public ICommand CancelCommand => cancelCommand ??= new RelayCommand<object>(CancelChanges, _ => true);

        protected virtual bool CanApplyChanges(object args)
        {
            return true;
        }

        /// <summary>
        /// An override that should still close the dialog must call the base or send the close
        /// message itself.
        /// </summary>
        protected virtual void ApplyChanges(object args)
        {
            Messenger.Send(new DialogMessage(this, DialogMessageType.Close));
        }

        protected virtual void CancelChanges(object args)
        {
            Messenger.Send(new DialogMessage(this, DialogMessageType.Close));
        }
    }
}
