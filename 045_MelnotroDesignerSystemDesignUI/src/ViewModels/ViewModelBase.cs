using Infrastructure.Messaging.Interfaces;
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels
{
    /// <summary>
    /// Base of the system designer's view models: change notification, the group a row is shown
    /// under, whether the user changed something, and the messenger the dialogs listen to.
    /// </summary>
    public abstract class ViewModelBase : ObservableObject
    {
        public string Group { get; protected set; }

        public virtual bool IsModified => false;

        protected IMessenger Messenger => global::Infrastructure.Messaging.Implementation.Messenger.Default;
    }
}
