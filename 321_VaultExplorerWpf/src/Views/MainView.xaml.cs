/*
 * The main view user control. It creates its server login view before loading markup. It also
 * guards WPF initialization with a flag, so nested BeginInit calls reach the base class only once
 * per begin/end cycle.
 */
using System.Windows.Controls;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.ServerConnection.Wpf.Views;

namespace VaultExplorer.Wpf.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl, IWpfView
    {
        #region Private Members
        private bool initializing;
        #endregion

        #region Constructor
        public MainView()
        {
            ServerLoginView = new ServerLoginView();
            InitializeComponent();
        }

        public object ViewContent => this;
        #endregion

        #region Control Event Handlers
        public override void BeginInit()
        {
            // A nested BeginInit while initialization is in progress is ignored. The first EndInit
            // then closes the whole cycle.
            if (initializing)
            {
                return;
            }
            initializing = true;
            base.BeginInit();
        }

        public override void EndInit()
        {
            // An EndInit without a matching BeginInit is ignored, so the base class never sees an
            // unbalanced end.
            if (!initializing)
            {
                return;
            }
            base.EndInit();
            initializing = false;
        }
        #endregion
    }
}
