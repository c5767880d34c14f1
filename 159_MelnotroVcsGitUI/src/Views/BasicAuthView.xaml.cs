using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Vcs.Git.UI.Views
{
    /// <summary>
    /// Interaction logic for BasicAuthView.xaml
    /// </summary>
    public partial class BasicAuthView : UserControl
    {
        /// <summary>
        /// This only loads the XAML. The code-behind adds no behavior of its own.
        /// </summary>
        public BasicAuthView()
        {
            InitializeComponent();
        }
    }
}
