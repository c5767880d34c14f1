/*
 * WPF user control built from its XAML, which UIFactory.CreateOptionsForm hosts inside a
 * WpfOptionsForm as the Git options view.
 */
using System.Windows.Controls;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI
{
    /// <summary>
    /// Interaction logic for GitOptionsControl.xaml
    /// </summary>
    public partial class GitOptionsControl : UserControl, IGitOptionsControl
    {
        public GitOptionsControl()
        {
            InitializeComponent();
        }
    }
}
