/*
 * A folder field with a browse button. Path holds the folder and, by default, binds two-way. The
 * browse command opens a folder chooser using Description and the current Path, and on success
 * writes the chosen folder back through the binding. Focus that reaches the control is passed on
 * to its inner text control.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.FileDialogs;

namespace Melnotro.VersionControl.Wpf.CustomControls
{
    /// <summary>
    /// Interaction logic for FolderSelector.xaml
    /// </summary>
    public partial class FolderSelector : UserControl
    {


        /// <summary>
        /// Registered as two-way by default, so a plain XAML binding on Path also carries changes
        /// back to the source.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path",
                typeof(string), typeof(FolderSelector),
                new FrameworkPropertyMetadata(
                    defaultValue: null,
                    flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description",
            typeof(string), typeof(FolderSelector), new PropertyMetadata(default(string)));
        public static readonly DependencyProperty ShowAddNewFolderProperty = DependencyProperty.Register("ShowAddNewFolder",
            typeof(bool), typeof(FolderSelector), new PropertyMetadata(false, null));


        /// <summary>
        /// Assigned once in the constructor. The command ignores its parameter.
        /// </summary>
        public ICommand SelectRepositoryFolderCommand { get; private set; }
        public bool ShowAddNewFolder
        {
            get => (bool)this.GetValue(ShowAddNewFolderProperty);
            set => this.SetValue(ShowAddNewFolderProperty, value);
        }

        public string Path
        {
            get => this.GetValue(PathProperty) as string;
            set => this.SetValue(PathProperty, value);
        }

        public string Description
        {
            get => this.GetValue(DescriptionProperty) as string;
            set => this.SetValue(DescriptionProperty, value);
        }

        public FolderSelector()
        {
            InitializeComponent();
            SelectRepositoryFolderCommand = new RelayCommand<object>(BrowseFolder);
            // Both handlers are detached again in OnUnloaded.
            GotFocus += OnGotFocus;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            GotFocus -= OnGotFocus;
            Unloaded -= OnUnloaded;
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            this.TextControl.Focus();
        }

        private void BrowseFolder(object parameter)
        {
            // The dialog opens on the current Path, with Description as its text. The out path is
            // used only when the dialog returns true.
            var result = FolderChooserDialog.Show(Description, Path, out var path);
            if (result)
            {
                this.Path = path;
                // Sends the new path to the source at once, whatever the binding's
                // UpdateSourceTrigger is. Path must be bound here, because GetBindingExpression
                // returns null when it is not, and the call then throws.
                GetBindingExpression(PathProperty).UpdateSource();
            }
        }
    }
}
