using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.Tools
{
    /// <summary>
    /// A tree node's name (no file of this part held it; written from the batch view's XAML, its one
    /// user): it presents its content and keeps the part of the name a rename may change (from the
    /// start to the stop index) and how many names one rename changes.
    /// </summary>
    public class RenamableContentPresenter : ContentPresenter
    {
        public enum RenameMode
        {
            None,
            One
        }

        public static readonly DependencyProperty RenameStartIndexProperty =
            DependencyProperty.Register(nameof(RenameStartIndex), typeof(int), typeof(RenamableContentPresenter), new PropertyMetadata(0));

        public static readonly DependencyProperty RenameStopIndexProperty =
            DependencyProperty.Register(nameof(RenameStopIndex), typeof(int), typeof(RenamableContentPresenter), new PropertyMetadata(-1));

        public static readonly DependencyProperty RenameProperty =
            DependencyProperty.Register(nameof(Rename), typeof(RenameMode), typeof(RenamableContentPresenter), new PropertyMetadata(RenameMode.None));

        public int RenameStartIndex
        {
            get { return (int)GetValue(RenameStartIndexProperty); }
            set { SetValue(RenameStartIndexProperty, value); }
        }

        public int RenameStopIndex
        {
            get { return (int)GetValue(RenameStopIndexProperty); }
            set { SetValue(RenameStopIndexProperty, value); }
        }

        public RenameMode Rename
        {
            get { return (RenameMode)GetValue(RenameProperty); }
            set { SetValue(RenameProperty, value); }
        }
    }
}
