using System.Windows;
using Melnotro.Infrastructure.Wpf.Services;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Creates the windows the UI services open (dialogs), owned by a given window.
    /// </summary>
    public interface IWindowFactory
    {
        Window CreateWindow(WindowReference owner);
    }
}
