/*
 * Code-behind for a WPF banner that exposes SaveCommand and LearnMoreCommand for its XAML to bind
 * to. Each is a dependency property with a null default, and its CLR wrapper goes through GetValue
 * and SetValue, so bindings and styles see the same value.
 */
using System.Windows;
using System.Windows.Input;

namespace Melnotro.ActiveBOM.Server.Views
{
    public partial class ActiveBomPreviewBanner
    {
        public static readonly DependencyProperty SaveCommandProperty = DependencyProperty.Register(
            nameof(SaveCommand), typeof(ICommand), typeof(ActiveBomPreviewBanner), new PropertyMetadata(null));

        public ICommand SaveCommand
        {
            get { return (ICommand) GetValue(SaveCommandProperty); }
            set { SetValue(SaveCommandProperty, value); }
        }
        
        public static readonly DependencyProperty LearnMoreCommandProperty = DependencyProperty.Register(
            nameof(LearnMoreCommand), typeof(ICommand), typeof(ActiveBomPreviewBanner), new PropertyMetadata(null));

        public ICommand LearnMoreCommand
        {
            get { return (ICommand) GetValue(LearnMoreCommandProperty); }
            set { SetValue(LearnMoreCommandProperty, value); }
        }

        public ActiveBomPreviewBanner()
        {
            InitializeComponent();
        }
    }
}
