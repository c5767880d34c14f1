using System;
using System.Threading;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>
    /// A long task's progress window, owned by the given window and of the given size: its title and
    /// text, and the cancel command that cancels the task's token.
    /// </summary>
    public class ProcessViewModel : NotifyPropertyChangedBase
    {
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();

        public ProcessViewModel(string title, string text, IntPtr owner, double width, double height)
        {
            Title = title;
            Text = text;
            Owner = owner;
            Width = width;
            Height = height;
            CancelCommand = new RelayCommand(_ => cancellation.Cancel());
        }

        public string Title { get; }

        public string Text { get; }

        public IntPtr Owner { get; }

        public double Width { get; }

        public double Height { get; }

        public CancellationToken CancellationToken => cancellation.Token;

        public ICommand CancelCommand { get; }
    }
}
