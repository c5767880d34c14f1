using System.Windows.Controls;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Base of the views placed in a tree whose container is set with
    /// <see cref="UIContainer.SetDIContainer"/>.
    /// </summary>
    public class DIView : UserControl
    {
    }
}
