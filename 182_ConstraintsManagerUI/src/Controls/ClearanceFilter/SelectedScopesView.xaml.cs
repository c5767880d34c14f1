namespace ConstraintsManager.UI.Controls.ClearanceFilter
{
    /// <summary>
    /// SelectedScopesView.xaml interaction logic
    /// </summary>
    public partial class SelectedScopesView
    {
        /// <summary>
        /// Constructor initializing class instance members
        /// </summary>
        public SelectedScopesView()
        {
            // This loads the markup; named elements exist only after it runs.
            InitializeComponent();
        }
    }
}
