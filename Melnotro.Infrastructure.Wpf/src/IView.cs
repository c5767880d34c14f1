using System.Windows;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// A view of the element tree (every <see cref="DIView"/>): an element that commands can be
    /// routed to, so a host can ask each view it holds whether a command can run.
    /// </summary>
    public interface IView : IInputElement
    {
    }
}
