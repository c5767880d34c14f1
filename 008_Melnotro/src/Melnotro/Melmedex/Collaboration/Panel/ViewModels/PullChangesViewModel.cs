/*
 * Abstract base for views that present pulled changes. Discard raises CloseChanges for whoever
 * hosts the view, and apply calls the subclass's OnApplyChanges. Both commands are created on
 * first read and cached. CanApplyChanges is passed to the apply command and returns true unless a
 * subclass overrides it. Dispose does nothing here and is left for subclasses to override.
 */
using Melnotro.Melmedex.Collaboration.Common.Infrastructure;
using System;
using System.Windows.Input;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    public abstract class PullChangesViewModel : Common.BaseViewModel, IDisposable
    {

        private ICommand discardChangesCommand;
        private ICommand applyChangesCommand;

        #region OnCommandsHandler

        protected abstract void OnApplyChanges();
        public event EventHandler<EventArgs> CloseChanges;

        #endregion

        #region Commands

        public ICommand DiscardChangesCommand =>
            discardChangesCommand ?? (discardChangesCommand = new Command(OnCloseChanges));

        protected virtual void OnCloseChanges()
        {
            CloseChanges?.Invoke(this, new EventArgs());
        }
        public ICommand ApplyChangesCommand =>
            applyChangesCommand ?? (applyChangesCommand = new Command(OnApplyChanges, CanApplyChanges));

        /// <summary>
        /// Subclasses override this to make apply depend on their state. The command argument is
        /// ignored here.
        /// </summary>
        protected virtual bool CanApplyChanges(object obj)
        {
            return true;
        }
        #endregion
        
        public virtual void Dispose()
        {
            
        }
    }
}
