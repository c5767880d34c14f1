using System.Windows.Controls;
using Melnotro.Infrastructure.UndoRedo;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Base of the views placed in a tree whose container is set with
    /// <see cref="UIContainer.SetDIContainer"/>; the services of that container are at hand.
    /// </summary>
    public class DIView : UserControl, IView
    {
        public IUIService UIService => UIContainer.GetDIContainer(this)?.TryResolve<IUIService>();

        public IUndoRecorder UndoRecorder => UIContainer.GetDIContainer(this)?.TryResolve<IUndoRecorder>();
    }
}
