using System.Windows;

namespace Melnotro.InternalOptions.Service.Common
{
    /// <summary>Closes the WPF window the options page is shown in.</summary>
    public class WpfWindowHostManager : IWindowHostManager
    {
        private readonly Window window;

        public WpfWindowHostManager(Window window)
        {
            this.window = window;
        }

        public void CloseWindow() => window.Close();
    }
}
