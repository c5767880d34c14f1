using System.Windows;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Infrastructure.Wpf.Dialogs
{
    /// <summary>
    /// What the ShowDialog callbacks receive: the dialog window, the child container built for it
    /// (it resolves an IUIService owned by the dialog) and the content shown above the buttons.
    /// </summary>
    public class DialogWindow
    {
        internal DialogWindow(Window window, IDIContainer windowContainer, System.Windows.Controls.ContentControl contentHost)
        {
            Window = window;
            WindowContainer = windowContainer;
            this.contentHost = contentHost;
        }

        private readonly System.Windows.Controls.ContentControl contentHost;

        public Window Window { get; }

        public IDIContainer WindowContainer { get; }

        public object Content
        {
            get => contentHost.Content;
            set => contentHost.Content = value;
        }
    }
}
