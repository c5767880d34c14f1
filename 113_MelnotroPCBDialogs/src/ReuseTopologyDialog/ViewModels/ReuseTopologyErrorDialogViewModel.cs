using System;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels
{
    /// <summary>
    /// The reuse topology's error dialog: its title, category, texts above and below, and a link
    /// (shown only with a text) whose action runs when clicked; OK closes the dialog.
    /// </summary>
    public class ReuseTopologyErrorDialogViewModel : NotifyPropertyChangedBase
    {
        public ReuseTopologyErrorDialogViewModel(System.Windows.Window view, string title, string categoryText, string topText, string bottomText, string hyperlinkText, Action hyperlinkAction)
        {
            Title = title;
            CategoryText = categoryText;
            TopText = topText;
            BottomText = bottomText;
            HyperlinkText = hyperlinkText;
            HyperlinkCommand = new RelayCommand(() => hyperlinkAction?.Invoke());
            CloseCommand = new RelayCommand(() => view?.Close());
        }

        public string Title { get; }

        public string CategoryText { get; }

        public string TopText { get; }

        public string BottomText { get; }

        public string HyperlinkText { get; }

        public bool HasHyperlink => !string.IsNullOrEmpty(HyperlinkText);

        public ICommand HyperlinkCommand { get; }

        public ICommand CloseCommand { get; }
    }
}
